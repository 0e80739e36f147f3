using UnityEngine;
using System.Collections.Generic;

public enum UGFType
{
	Normal,
	Reflection,
	Shadown,
}

/// <summary>
/// Fills the gallery panel with one item per entry; the first item starts centred.
/// </summary>
public class bl_GalleryManager : MonoBehaviour
{
	public List<bl_UGFInfo> Items = new List<bl_UGFInfo>();
	public bl_GalleryItem ItemPrefab;
	public Transform Panel;

	void Start()
	{
		for (int i = 0; i < Items.Count; i++)
		{
			bl_GalleryItem item = Instantiate(ItemPrefab);
			item.transform.SetParent(Panel);
			item.GetInfo(Items[i].m_ItemName, Items[i].m_ItemIcon, Items[i].m_ItemInfo, Items[i].m_onClick);
			if (i == 0)
			{
				item.OnCenter = true;
				item.CenterEvent(true);
			}
		}
	}
}
