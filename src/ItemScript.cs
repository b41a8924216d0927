/*
 * Tracks item ownership by item name. Acquiring or losing an item sets that item's hasItem flag
 * through an Availability message. It also stores the result in Main as 0 or 1 under "UI_Item"
 * plus the item name. LoadItems later reads those values back to restore the flags.
 */
using UnityEngine;

public class ItemScript : MonoBehaviour {
	
	public GameObject[] itemArray;
	public Camera guiCam;
	public Main c;
	
	public void AcquireItem(string itemName){
		foreach(GameObject thisItem in itemArray){
			if(thisItem.name == itemName){
				Debug.Log("--- Acquired "+thisItem+" ---");
				// The entry is switched on only around the message and the value update, then
				// switched off again.
				thisItem.active = true;
				thisItem.SendMessage("Availability", true, SendMessageOptions.DontRequireReceiver);
				// For an item named "Key" this sets "UI_ItemKey" to 1; LooseItem and LooseAllItems
				// set it to 0.
				c.SetValue("UI_Item"+thisItem.name,1);
				thisItem.active = false;
			}
		}
	}
	public void LooseItem(string itemName){
		foreach(GameObject thisItem in itemArray){
			if(thisItem.name == itemName){
				Debug.Log("--- Lost "+thisItem+" ---");
				thisItem.active = true;
				thisItem.SendMessage("Availability", false, SendMessageOptions.DontRequireReceiver);
				c.SetValue("UI_Item"+thisItem.name,0);
				thisItem.active = false;
			}
		}
	}
	
	public GameObject GetItemObject(string itemName){
		foreach(GameObject thisItem in itemArray){
			thisItem.active = true;
			if(thisItem.name == itemName){
				return thisItem.GetComponent<Item>().itemObject;
			}
			thisItem.active = false;
		}
		// When no name matches, this returns the first array entry itself rather than an
		// itemObject.
		return itemArray[0];
	}
	public bool HasItem(string itemName){
		for (int i = 0; i< itemArray.Length; i++){
			itemArray[i].active = true;
			if(itemArray[i].name == itemName){
				return (itemArray[i].GetComponent<Item>().hasItem);
			}
			itemArray[i].active = false;
		}
		return itemArray[0];
	}
	
	public void LoadItems(){
		foreach(GameObject thisItem in itemArray){
			// Any stored value other than 1 marks the item as not owned; entries are not activated
			// here.
			if(c.GetValue("UI_Item"+thisItem.name)==1){
				thisItem.SendMessage("Availability", true, SendMessageOptions.DontRequireReceiver);	
			}else{
				thisItem.SendMessage("Availability", false, SendMessageOptions.DontRequireReceiver);	
			}
		}
	}
	
	public void LooseAllItems(){
		foreach(GameObject thisItem in itemArray){
			thisItem.active = true;
			thisItem.SendMessage("Availability", false, SendMessageOptions.DontRequireReceiver);
			c.SetValue("UI_Item"+thisItem.name,0);
			thisItem.active = false;
		}
	}
}
