// Small replacement for bl_MiniMap's item (an outside asset): no minimap is drawn here, so hiding
// the item's icon only sets a flag.
public class bl_MiniMapItem : UnityEngine.MonoBehaviour
{
	public bool hidden;
	public void HideItem() { hidden = true; }
}
