/*
 * Main holds the game's progress values and the scene's controllers, and offers the coroutines
 * that scripts chain: speech bubbles with localized lines, scene and page changes, fades and
 * calendar entries. Values live in two parallel lists. GetValue gives 0 for an unknown name, and
 * SetValue appends new names. Start must run before Transit, DeactivateScene, ExtraPanel or the
 * page methods, since they use the PanelControl it fetches. Each frame, Update keeps
 * Localization's language in step with usedLanguage and changes the cursor only when mouseDisabled
 * flips.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Main : MonoBehaviour {
	
	// Progress values: "Name=Value" in a savegame.
	public List<string> valueNameArray = new List<string>();
	/// <summary>
	/// Index i here holds the value of valueNameArray[i], so both lists must grow together.
	/// </summary>
	public List<int> valueContentArray = new List<int>();
	
	public string usedLanguage = "English";
	public int ringMenuPersistent = 0;
	
	public SoundControl sound;
	public BubbleControl bubble;
	public CameraControl camControl;
	public GUIControl guiControl;
	public ItemScript itemScript;
	public MouseCursorScript mouseCursor;
	public UISprite blackScreen;
	
	public bool mouseDisabled = false;
	public bool inMinigame = false;
	
	/// <summary>
	/// This is the mouseDisabled state last applied to the cursor, so ChangeCursor runs once per
	/// change, not every frame.
	/// </summary>
	private bool waitCursor = false;
	private PanelControl panel;
	
	void Start () {
		panel = GetComponent<PanelControl>();
	}
	
	void Update () {
		// Setting currentLanguage reloads the whole table, so it is set only when usedLanguage
		// differs.
		if(Localization.instance.currentLanguage != usedLanguage){
			Localization.instance.currentLanguage = usedLanguage;
		}
		if(mouseDisabled != waitCursor){
			waitCursor = mouseDisabled;
			if(mouseDisabled){
				mouseCursor.ChangeCursor("Wait");
			}else{
				mouseCursor.ChangeCursor("Off");
			}
		}
	}
	
	public int GetValue(string valueName){
		// IndexOf finds the first matching name.
		int i = valueNameArray.IndexOf(valueName);
		if(i < 0){
			return 0;
		}
		return valueContentArray[i];
	}
	public void SetValue(string valueName, int value){
		int i = valueNameArray.IndexOf(valueName);
		if(i < 0){
			valueNameArray.Add(valueName);
			valueContentArray.Add(value);
		}else{
			valueContentArray[i] = value;
		}
	}
	
	// A line "#key text" shows the current language's text for key, else the text after the key.
	string LineText(string line){
		if(!line.StartsWith("#")){
			return line;
		}
		// A "#" line must have a space after its key. For "#gui_00215 Geladen." the key is
		// "gui_00215", and if the table lacks it, "Geladen." is shown.
		int keyEnd = line.IndexOf(" ");
		string key = line.Substring(1, keyEnd - 1);
		string text = Localization.instance.Get(key);
		// Get returns the key itself when the table has no entry, so equality means there is no
		// translation.
		if(text == key){
			return line.Substring(keyEnd + 1);
		}
		return text;
	}
	public IEnumerator Says(string text, string who, string emotion){
		// These four differ only in the flags passed to ShowBubble: the first is set by the
		// thinking ones, the second by the Left ones.
		return bubble.ShowBubble(LineText(text), who, false, false);
	}
	public IEnumerator SaysLeft(string text, string who, string emotion){
		return bubble.ShowBubble(LineText(text), who, false, true);
	}
	public IEnumerator Thinks(string text, string who, string emotion){
		return bubble.ShowBubble(LineText(text), who, true, false);
	}
	public IEnumerator ThinksLeft(string text, string who, string emotion){
		return bubble.ShowBubble(LineText(text), who, true, true);
	}
	
	public bool HasItem(string itemName){
		return itemScript.HasItem(itemName);
	}
	public IEnumerator LooseItem(GameObject hotspot, string itemName){
		itemScript.LooseItem(itemName);
		yield return null;
	}
	
	// Ben moves to the scene: the scene he leaves is no longer activated, the new one is visible and activated.
	public IEnumerator Transit(GameObject scene, bool zoomToScene){
		// At the start there may be no current scene to leave.
		if(panel.currentScene != null){
			panel.currentScene.GetComponent<Scene>().activated = false;
		}
		Scene targetScene = scene.GetComponent<Scene>();
		targetScene.visible = true;
		targetScene.activated = true;
		panel.currentScene = scene;
		// InitiateScenes removes the overlay from the newly visible scene.
		yield return StartCoroutine(panel.InitiateScenes());
		if(zoomToScene){
			yield return StartCoroutine(camControl.ZoomToComic(false));
		}
	}
	public void DeactivateScene(string sceneName){
		// Every scene with that name is deactivated, and no name match does nothing.
		foreach(GameObject sceneOverlay in panel.scenes){
			if(sceneOverlay.name == sceneName){
				sceneOverlay.GetComponent<Scene>().activated = false;
			}
		}
	}
	
	public void SetDynamicObject(GameObject scene, string objectName, bool visible){
		// Find searches only the scene's direct children, so the object must sit right under it.
		scene.transform.Find(objectName).gameObject.active = visible;
	}
	public void SetDynamicObject(GameObject scene, string objectName, bool visible, bool recursively){
		if(recursively){
			scene.transform.Find(objectName).gameObject.SetActiveRecursively(visible);
		}else{
			SetDynamicObject(scene, objectName, visible);
		}
	}
	
	public IEnumerator ExtraPanel(string panelName, bool show){
		foreach(GameObject comicPage in panel.page){
			// Each page is searched, so the panel is switched wherever it hangs.
			Transform extraPanel = comicPage.transform.Find(panelName);
			if(extraPanel != null){
				extraPanel.gameObject.SetActiveRecursively(show);
			}
		}
		yield return new WaitForSeconds(0.5f);
	}
	
	public IEnumerator FadeToBlack(bool toBlack, float seconds){
		blackScreen.enabled = true;
		// Ten steps, each waiting seconds/10. With 2 seconds, alpha moves by 0.1 every 0.2 s. The
		// sprite is enabled first so a fade from black is seen, and it stays enabled only if
		// black.
		for(int i = 1; i <= 10; i++){
			if(toBlack){
				blackScreen.alpha = i / 10f;
			}else{
				blackScreen.alpha = 1f - i / 10f;
			}
			yield return new WaitForSeconds(seconds / 10f);
		}
		blackScreen.enabled = toBlack;
	}
	
	public void ShowCalendarEntry(int entry, bool shown){
		// The calendar is kept as values named CalendarEntryN and CalendarErasedN, and the GUI is
		// redrawn from them.
		SetValue("CalendarEntry" + entry, shown ? 1 : 0);
		guiControl.UpdateCalendarEntries();
	}
	public void EraseCalendarEntry(int entry, bool erased){
		SetValue("CalendarErased" + entry, erased ? 1 : 0);
		guiControl.UpdateCalendarEntries();
	}
	
	// The comic turns from page "PageN" to page "PageM".
	public IEnumerator TransitPage(string fromPage, string toPage){
		// Remove(0,4) drops "Page", so "Page3" becomes 3.
		yield return StartCoroutine(LoadPage(int.Parse(fromPage.Remove(0,4)), int.Parse(toPage.Remove(0,4))));
	}
	public IEnumerator LoadPage(int thisPage, int loadPage){
		// Hiding comes before showing, so when both pages share one double page, it ends up shown.
		ShowDoublePage(thisPage, false);
		ShowDoublePage(loadPage, true);
		panel.currentPage = "Page" + loadPage;
		yield return new WaitForSeconds(1f);
	}
	// A double page: an even page and the one after it, as LoadSave.LoadGame shows them.
	void ShowDoublePage(int pageNumber, bool show){
		// Page 5 gives 4, which shows pages 4 and 5. Page 6 is lastPage, so only page 6 is shown.
		int leftPage = pageNumber - pageNumber % 2;
		panel.page[leftPage].SetActiveRecursively(show);
		if(leftPage < panel.lastPage){
			panel.page[leftPage + 1].SetActiveRecursively(show);
		}
	}
}
