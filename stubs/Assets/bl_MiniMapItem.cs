// Stand-in for the minimap asset's item: the object it sits on is the item's icon on the
// minimap. HideItem hides the icon, DestroyItem removes it.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
	public void HideItem() { gameObject.SetActive(false); }
	public void DestroyItem(bool inmediate) { Destroy(gameObject); }
}
