using UnityEngine;
using System.Collections;

public class PanelControl : MonoBehaviour {
	
	public string currentPage = "Cover";
	public GameObject[] page;
	public int lastPage;
	public GameObject[] scenes;
	public GameObject currentScene;
	
	// Draws each scene as its Scene says: a scene that is not visible yet stays covered by its overlay sprite.
	public IEnumerator InitiateScenes(){
		foreach(GameObject sceneOverlay in scenes){
			sceneOverlay.GetComponent<UISprite>().enabled = !sceneOverlay.GetComponent<Scene>().visible;
		}
		yield return null;
	}
}
