// Small replacement for Control Freak 2's InputRig (an outside asset): only the switch states,
// kept by name.
using System.Collections.Generic;

namespace ControlFreak2
{
	public class InputRig : UnityEngine.MonoBehaviour
	{
		public Dictionary<string, bool> switches = new Dictionary<string, bool>();
		public void SetSwitchState(string name, bool state) { switches[name] = state; }
	}
}
