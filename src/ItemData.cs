/*
 * Holds a store item's ID, title, description and display price, as filled by
 * ElvinStoreAssets.GetItemDataById.
 */
using UnityEngine;

public class ItemData {

	public string Id;
	
	public string Title;
	
	public string Description;
	 
	public string Price;

}
