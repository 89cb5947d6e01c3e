using UnityEngine;

/// <summary>
/// Holds no logic; checkpoints add time directly to gameplay.timer.
/// </summary>
public class countdowntimer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
