/*
 * Persists player settings and game progress as plain text under the app's persistent data path.
 * Start caches Main and PanelControl from the main camera into static fields, creates the
 * Savegames folder if needed and applies settings. WriteFile rotates backups, then writes the
 * current page, every progress value and each scene's state. LoadGame zeroes progress and runs
 * ReadFile, then rebuilds pages, scenes, calendar and items before transiting into the saved
 * scene. guiTextLabel shows a localized status message for two seconds after saving or loading.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class LoadSave : MonoBehaviour {
	
	static private PanelControl panel;
	static private Main c;
	public Texts dataGame;
	public UILabel guiTextLabel;
	
	/// <summary>
	/// Page name such as "Page5", set by ReadFile and parsed by LoadGame, so ReadFile must run
	/// first.
	/// </summary>
	private string targetPage;
	/// <summary>
	/// thisPage and loadPage are the page numbers LoadGame parses from the shown page and
	/// targetPage by dropping the four-letter "Page" prefix.
	/// </summary>
	private int thisPage;
	private int loadPage;
	
	void Start () {
		c = Camera.main.GetComponent<Main>();
		panel = Camera.main.GetComponent<PanelControl>();
		guiTextLabel.enabled = false;
		
		if(!System.IO.Directory.Exists(Application.persistentDataPath + "/Savegames")){
			System.IO.Directory.CreateDirectory(Application.persistentDataPath + "/Savegames");
		}
		LoadSettings();
	}
	
	public void SaveSettings () {
		StreamWriter configWriter = new StreamWriter(Application.persistentDataPath + "/config.txt");
		configWriter.WriteLine("Language=" + c.usedLanguage); 
		
		// Values are stored as tenths rounded to nearest: 0.75 gives 7.5 + 0.5 = 8, which loads
		// back as 0.8.
		int VolumeMusicInt = (int)(c.sound.volumeMusic *10f + 0.5f);
		configWriter.WriteLine("VolumeMusic=" + VolumeMusicInt);		
		int VolumeEffectsInt = (int)(c.sound.volumeEffects *10f + 0.5f);
		configWriter.WriteLine("VolumeSFX=" + VolumeEffectsInt);
		int VolumeAmbienceInt = (int)(c.sound.volumeAmbience *10f + 0.5f);
		configWriter.WriteLine("VolumeAmbience=" + VolumeAmbienceInt);
		
		int BubbleTimeInt = (int)(c.bubble.bubbleTime *10f + 0.5f);
		configWriter.WriteLine("BubbleTime=" + BubbleTimeInt);
		
		// Zoom is negated and truncated, not rounded: -1.57 gives 15.7, stored as 15, which loads
		// back as -1.5.
		int ZoomOutInt = (int)(c.camControl.cameraZoom *-10f);
		configWriter.WriteLine("Zoom=" + ZoomOutInt);
		
		configWriter.WriteLine("PersistentRingMenu=" + c.ringMenuPersistent); 
		
		configWriter.Flush();	
		configWriter.Close();
	}
	public void LoadSettings () {
		if(System.IO.File.Exists(Application.persistentDataPath + "/config.txt")){ 
			StreamReader reader = new StreamReader(Application.persistentDataPath + "/config.txt");
			string dataSaveContent = reader.ReadToEnd();
			reader.Close();
				
			// Seperate dataSaveContent to rows.
			string[] dataRows = dataSaveContent.Replace("\r", "").Split("\n"[0]);			
			
			// Each line is tested against every key with Contains, and Remove(0, n) drops exactly
			// the key's length, e.g. nine characters for "Language="; a value that is not an
			// integer makes int.Parse throw.
			foreach(string dataSnippet in dataRows){
				if(dataSnippet.Contains("Language=")){ 
					Debug.Log("Reading Settings - Language: "+dataSnippet.Remove(0,9));
					c.usedLanguage = dataSnippet.Remove(0,9);
				}
				if(dataSnippet.Contains("VolumeMusic=")){
					Debug.Log("Reading Settings - VolumeMusic: "+dataSnippet.Remove(0,12));
					c.sound.volumeMusic = int.Parse(dataSnippet.Remove(0,12)) /10f;
				}
				if(dataSnippet.Contains("VolumeSFX=")){
					Debug.Log("Reading Settings - VolumeSFX: "+dataSnippet.Remove(0,10));
					c.sound.volumeEffects = int.Parse(dataSnippet.Remove(0,10)) /10f;
				}
				if(dataSnippet.Contains("VolumeAmbience=")){  
					Debug.Log("Reading Settings - VolumeAmbience: "+dataSnippet.Remove(0,15));
					c.sound.volumeAmbience = int.Parse(dataSnippet.Remove(0,15)) /10f;
				}
				if(dataSnippet.Contains("BubbleTime=")){  
					Debug.Log("Reading Settings - BubbleTime: "+dataSnippet.Remove(0,11));
					c.bubble.bubbleTime = int.Parse(dataSnippet.Remove(0,11)) /10f;
					// A stored 9 or 10 (0.9 or 1.0) sets bubbleTimeInfinite; 8 or less clears it.
					if (c.bubble.bubbleTime >=0.9f){
						c.bubble.bubbleTimeInfinite = true;
					}else{
						c.bubble.bubbleTimeInfinite = false;
					}
				}
				if(dataSnippet.Contains("Zoom=")){ 
					Debug.Log("Reading Settings - ZoomOut: "+dataSnippet.Remove(0,5));
					c.camControl.cameraZoom = int.Parse(dataSnippet.Remove(0,5)) /-10f;
				}
				if(dataSnippet.Contains("PersistentRingMenu=")){ 
					Debug.Log("Reading Settings - PersistentRingMenu: "+dataSnippet.Remove(0,19));
					c.ringMenuPersistent = int.Parse(dataSnippet.Remove(0,19));
				}
			}
		}else{
			// Without a config file, NewConfig is set to 1 and the current in-memory settings are
			// written out as the new file.
			Debug.LogWarning("Settings not found! Writing new file.");
			c.SetValue("NewConfig",1);
			SaveSettings();
		}
	}	
	
		
	public IEnumerator WriteFile(){
		
		// Backups rotate oldest first: Backup1 to Backup2, Backup0 to Backup1, then the current
		// save to Backup0. In this order no file is overwritten before its contents are copied
		// onward, so up to three earlier saves are kept.
		if(System.IO.File.Exists(Application.persistentDataPath + "/Savegames/Reperfection.sav")){
			if(System.IO.File.Exists(Application.persistentDataPath + "/Savegames/Backup0.sav")){
				if(System.IO.File.Exists(Application.persistentDataPath + "/Savegames/Backup1.sav")) {
					System.IO.File.Copy(Application.persistentDataPath + "/Savegames/Backup1.sav", Application.persistentDataPath + "/Savegames/Backup2.sav", true);
				}
				System.IO.File.Copy(Application.persistentDataPath + "/Savegames/Backup0.sav", Application.persistentDataPath + "/Savegames/Backup1.sav", true);
			}
			System.IO.File.Copy(Application.persistentDataPath + "/Savegames/Reperfection.sav", Application.persistentDataPath + "/Savegames/Backup0.sav", true);
		}
	
		// The writer replaces the previous save; each line below must keep the prefix or suffix
		// ReadFile looks for.
		StreamWriter writer = new StreamWriter(Application.persistentDataPath + "/Savegames/Reperfection.sav");
		
		// Writes visible page: "ActivePageX"
		writer.WriteLine("Active" + panel.currentPage);
		
		// Writes progress values: "Name=Value"
		for (int i = 0; i < c.valueNameArray.Count; i++){
			// Names and contents are paired by index, so valueContentArray must be at least as
			// long as valueNameArray.
			writer.WriteLine(c.valueNameArray[i]+"="+c.valueContentArray[i]); 
		}
		
		// Writes scene information: Visibility and activation
		foreach(GameObject sceneOverlay in panel.scenes){
			// Visible and activated writes SCact, visible only SCvis, hidden SCinv, each after the
			// object name and a space.
			Scene scene  = sceneOverlay.GetComponent<Scene>();							
			if(scene.visible){
				if (!scene.activated){
					writer.WriteLine(sceneOverlay.name+" SCvis");
				}else{
					writer.WriteLine(sceneOverlay.name+" SCact");
				}
			}else{
				writer.WriteLine(sceneOverlay.name+" SCinv");
			}
		}
		writer.Flush();	
		writer.Close();
		// Success is judged only by the save file existing after a short wait.
		yield return new WaitForSeconds (0.1f);
		if(System.IO.File.Exists(Application.persistentDataPath + "/Savegames/Reperfection.sav")){
			guiTextLabel.text = Localization.instance.Get("gui_00220"); // "Save successful."
			guiTextLabel.enabled = true;
		}else{
			guiTextLabel.text = Localization.instance.Get("gui_00225"); // "Save failed."
			guiTextLabel.enabled = true;
		}
		yield return new WaitForSeconds (2);
		guiTextLabel.enabled = false;
	}	
	
	/// <summary>
	/// Restores progress values, scene visibility and activation, and targetPage from the save.
	/// LoadGame zeroes all values beforehand, so names missing from the file end up 0.
	/// </summary>
	public IEnumerator ReadFile(){
	
		StreamReader reader = new StreamReader(Application.persistentDataPath + "/Savegames/Reperfection.sav");
		string dataSaveContent = reader.ReadToEnd();
		reader.Close();
		
		// Seperate dataSaveContent to rows.
		string[] dataRows = dataSaveContent.Split("\n"[0]);			
		
		foreach(string dataSnippet in dataRows){
									
			// Read Scene information
			if(dataSnippet.Contains("Scene")){
				// Loading scenes visibility and activation.
				if(dataSnippet.Contains("SCvis") || dataSnippet.Contains("SCact")){ 
					// Remove(7) keeps the first seven characters, so "Scene12 SCact" yields
					// "Scene12"; only object names exactly seven characters long can match.
					string dataScene = dataSnippet.Remove(7);
					Debug.Log(dataScene);
					foreach(GameObject sceneOverlay in panel.scenes){
						if(sceneOverlay.name == dataScene){
							Scene scene  = sceneOverlay.GetComponent<Scene>();
							scene.visible = true;
							if(dataSnippet.Contains("SCact")){
								scene.activated = true;
								// If several lines carry SCact, the last one read becomes
								// currentScene.
								panel.currentScene = sceneOverlay;
							}else{
								scene.activated = false;
							}
						}
					}
				// Loading scenes invisibility.
				}else{
					string dataScene = dataSnippet.Remove(7);
					foreach(GameObject sceneOverlay in panel.scenes){
						if(sceneOverlay.name == dataScene){
							Scene scene  = sceneOverlay.GetComponent<Scene>();
							scene.visible = false;
						}
					}
				}
				
			// Read comic page
			}else if(dataSnippet.Contains("ActivePage")){
				// "ActivePage3" becomes "Page3" once the six letters of "Active" are dropped.
				targetPage = dataSnippet.Remove(0,6);
			
			// Read progress variable values
			}else if(dataSnippet.Contains("=")){
				// Splits "Name=Value" and parses the value as an integer; a non-numeric value
				// throws.
				string[] valueComplete = dataSnippet.Split("="[0]);
				c.SetValue(valueComplete[0], int.Parse(valueComplete[1]));
				
			// Warning!
			}else{
				// The empty text after the final newline written by WriteFile also ends up here.
				Debug.LogWarning("Data Snippet '"+dataSnippet+"' not loaded.");		
			}
		}
		Debug.Log("Progress: "+c.GetValue("progress"));
		Debug.Log("Is dead: "+c.GetValue("IsDead"));
			
		yield return new WaitForSeconds (0.1f);
	}
	
	public IEnumerator LoadGame(){
		if(System.IO.File.Exists(Application.persistentDataPath + "/Savegames/Reperfection.sav")){
			
			guiTextLabel.text = Localization.instance.Get("gui_00210"); // "Loading..."
			guiTextLabel.enabled = true;
			
			Debug.Log("--- LOADING SAVEGAME ---");
			
			c.mouseDisabled = true;
			c.inMinigame = false;
			
			// The cover has no page number, so it counts as Page0 for the page arithmetic below.
			if(panel.currentPage == "Cover"){
				panel.currentPage = "Page0";
			}
			
			CameraControl camControl = Camera.main.GetComponent<CameraControl>();
			yield return StartCoroutine(camControl.ZoomToComic(true));
			
			// Reset all progress values before reading the savegame.
			for (int i = 0; i < c.valueContentArray.Count; i++){
				c.valueContentArray[i] = 0;
			}
			// ReadFile must finish before the page numbers are parsed, since it sets targetPage.
			yield return StartCoroutine(ReadFile());
			
			// "Page6" minus its first four characters gives 6.
			thisPage = int.Parse(panel.currentPage.Remove(0,4));
			loadPage = int.Parse(targetPage.Remove(0,4));
		
			// Show all comic pages
			foreach(GameObject comicPage in panel.page){
				comicPage.SetActiveRecursively(true);
			}			
			
			// Scene initialization, the calendar update and item loading all run while every page
			// is active.
			yield return StartCoroutine(panel.InitiateScenes());
			
			c.guiControl.UpdateCalendarEntries();
			
			c.itemScript.LoadItems();
		
			// Hide all comic pages
			foreach(GameObject comicPage in panel.page){
				comicPage.SetActiveRecursively(false);
			}
			
			// if current comic page is a double page show this page and the next one. Otherwise show the current comic page and the last one.
			if(thisPage%2 != 1){
				// Example: thisPage 4 shows pages 4 and 5, while thisPage 3 shows pages 2 and 3.
				panel.page[thisPage].SetActiveRecursively(true);
				if(thisPage < panel.lastPage){
					panel.page[thisPage+1].SetActiveRecursively(true);
				}
			}else{
				if(thisPage > 0){ // Does not show the empty first page of the comic. 
					panel.page[thisPage-1].SetActiveRecursively(true);
				}
				panel.page[thisPage].SetActiveRecursively(true);
			}
			// Hide last comic page.
			panel.page[panel.lastPage].SetActiveRecursively(false);
			
			// LoadPage runs only when the saved page differs from the one shown, moving from
			// thisPage to loadPage.
			if(loadPage != thisPage){ 
				yield return StartCoroutine(c.LoadPage(thisPage,loadPage));
			}
			c.SetValue("ItIsSpecialHotspotTime",0);
			// The zoom back in is started without waiting, so it runs alongside the scene transit.
			StartCoroutine(camControl.ZoomToComic(false));
			 
			// When the save records the player in someone's car, the flag is cleared and the
			// transit targets Scene53 instead of the saved current scene.
			if(c.GetValue("SittingInSomeonesCar")==1){
				c.SetValue("SittingInSomeonesCar",0);
				yield return StartCoroutine(c.Transit(GameObject.Find("Scene53"),true));
			}else{
				yield return StartCoroutine(c.Transit(panel.currentScene,true));
			}
			
			// Input stays disabled from the start of loading until the transit finishes.
			c.mouseDisabled = false;
			
			yield return StartCoroutine(ShowLoadText());
			
		}else{
			Debug.Log("--- NO SAVEGAME FOUND ---");
			yield return StartCoroutine(ShowNoSavegameText());
		}
	}
	private IEnumerator ShowLoadText(){
		guiTextLabel.text = Localization.instance.Get("gui_00215"); // "Loaded."
		guiTextLabel.enabled = true;			
		yield return new WaitForSeconds (2);
		guiTextLabel.enabled = false;
	}	
	private IEnumerator ShowNoSavegameText(){
		guiTextLabel.text = Localization.instance.Get("gui_00235"); // "No savegame found."
		guiTextLabel.enabled = true;
		yield return new WaitForSeconds (2);
		guiTextLabel.enabled = false;
	}
}
