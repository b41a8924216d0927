// Unity's part: the game's scene as Unity loads it (its objects, their components and the references between them),
// and the frames that Unity runs.
using UnityEngine;

public static class GameScene {
	
	// "page scene objects…": each scene under its page, each object under its scene.
	static string[] sceneLayout = {
		"2 Scene21",
		"3 Scene31 Char_Coach_31",
		"4 Scene41 Char_Ben_41_0 Char_Ben_41_4 Char_Ben_41_10 Char_Sarah_41_Idle Char_Sarah_41_Door Char_Sarah_41_Couch Char_Sarah_41_InvisibleKissing Char_Perkins_41_Invisible Obj_41_Phone",
		"4 Scene42 Char_Ben_42_Invisible Char_Sarah_42_Invisible",
		"4 Scene43 Char_Ben_43_0 Hotspot_43_Bathroom",
		"4 Scene44 Hotspot_44_FrontCar",
		"5 Scene53"
	};
	// The extra panels and the cutscenes' panels of page 4.
	static string[] extraPanels = { "EP_41x", "HouseSarahCarkeys", "HouseSarahBrokenCar", "HouseSarahDies", "TelephoneRing", "TelephoneDannyDied" };
	
	static T Add<T> (string name, GameObject parent) where T : Component, new() {
		GameObject created = new GameObject(name);
		if(parent != null){
			created.transform.SetParent(parent.transform);
		}
		return created.AddComponent<T>();
	}
	static T[] AddAll<T> (string name, int count, GameObject parent) where T : Component, new() {
		T[] created = new T[count];
		for(int i = 0; i < count; i++){
			created[i] = Add<T>(name + i, parent);
		}
		return created;
	}
	
	public static void Build () {
		PlayerLoop.Reset();
		GameObject mainCamera = Add<Camera>("Main Camera", null).gameObject;
		mainCamera.tag = "MainCamera";
		Main c = mainCamera.AddComponent<Main>();
		PanelControl panel = mainCamera.AddComponent<PanelControl>();
		c.camControl = mainCamera.AddComponent<CameraControl>();
		
		c.sound = Add<SoundControl>("Sound", null);
		c.sound.sfxSource = c.sound.gameObject.AddComponent<AudioSource>();
		c.sound.sfxClips = new AudioClip[70];
		for(int i = 0; i < c.sound.sfxClips.Length; i++){
			c.sound.sfxClips[i] = new AudioClip(); // Blank placeholder: the game's sounds are not in the files.
		}
		c.bubble = Add<BubbleControl>("Bubble", null);
		c.bubble.bubbleLabel = Add<UILabel>("BubbleText", c.bubble.gameObject);
		c.bubble.bubbleSprite = AddAll<UISprite>("BubbleSprite", 4, c.bubble.gameObject);
		c.guiControl = Add<GUIControl>("GUI", null);
		c.guiControl.c = c;
		c.guiControl.calendarEntry = AddAll<UISprite>("CalendarEntry", 6, c.guiControl.gameObject);
		c.guiControl.calendarCross = AddAll<UISprite>("CalendarCross", 6, c.guiControl.gameObject);
		c.mouseCursor = Add<MouseCursorScript>("MouseCursor", null);
		c.mouseCursor.cursorType = AddAll<UISprite>("Cursor", 5, c.mouseCursor.gameObject);
		c.blackScreen = Add<UISprite>("BlackScreen", null);
		c.blackScreen.enabled = false;
		c.itemScript = Add<ItemScript>("Inventory", null);
		c.itemScript.c = c;
		c.itemScript.itemArray = new GameObject[] { Add<Item>("Carkeys", c.itemScript.gameObject).gameObject, Add<Item>("Diary", c.itemScript.gameObject).gameObject };
		
		Texts texts = Add<Texts>("Texts", null);
		texts.c = c;
		texts.sound = c.sound;
		texts.dialog = Add<Dialog>("Dialog", null);
		texts.dialog.texts = texts;
		texts.dialog.panel = panel;
		texts.dialog.answerLabels = AddAll<UILabel>("Answer", 5, texts.dialog.gameObject);
		LoadSave loadSave = Add<LoadSave>("LoadSave", null);
		loadSave.dataGame = texts;
		loadSave.guiTextLabel = Add<UILabel>("GuiText", loadSave.gameObject);
		
		panel.lastPage = 6;
		panel.page = new GameObject[panel.lastPage + 1];
		for(int i = 0; i <= panel.lastPage; i++){
			panel.page[i] = new GameObject("Page" + i);
		}
		panel.scenes = new GameObject[sceneLayout.Length];
		for(int i = 0; i < sceneLayout.Length; i++){
			string[] names = sceneLayout[i].Split(' ');
			Scene scene = Add<Scene>(names[1], panel.page[int.Parse(names[0])]);
			scene.gameObject.AddComponent<UISprite>(); // The overlay that covers the scene while it is not visible.
			panel.scenes[i] = scene.gameObject;
			for(int j = 2; j < names.Length; j++){
				new GameObject(names[j]).transform.SetParent(scene.transform);
			}
		}
		foreach(string panelName in extraPanels){
			new GameObject(panelName).transform.SetParent(panel.page[4].transform);
		}
		// The comic is open at its double page 2-3, with Ben in Scene31.
		foreach(GameObject comicPage in panel.page){
			comicPage.SetActiveRecursively(comicPage.name == "Page2" || comicPage.name == "Page3");
		}
		panel.currentPage = "Page3";
		panel.currentScene = panel.scenes[1];
		panel.currentScene.GetComponent<Scene>().visible = true;
		panel.currentScene.GetComponent<Scene>().activated = true;
	}
	
	// Runs frames until what was started has played out (at most five minutes of game time), and one more to show it.
	public static void Play () {
		for(int frame = 0; frame < 6000 && PlayerLoop.Frame(); frame++){
		}
		PlayerLoop.Frame();
	}
}
