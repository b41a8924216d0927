// The game built from the example's scene, its frames run as Unity runs them; one folder of data a test.
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit builds a fresh instance for each test, so each test starts a new game in its own folder,
/// and Dispose deletes that folder.
/// </summary>
public class GameTests : IDisposable {
	string folder = Path.Combine(Path.GetTempPath(), "reperfection-" + Guid.NewGuid().ToString("N"));
	Main c;
	PanelControl panel;
	LoadSave loadSave;
	Texts texts;

	public GameTests () {
		StartGame();
	}

	public void Dispose () {
		Directory.Delete(folder, true);
	}

	/// <summary>
	/// It is also called mid-test to restart over the same folder, so the settings written before
	/// are read back.
	/// </summary>
	void StartGame () {
		Application.persistentDataPath = folder;
		GameScene.Build();
		GameScene.Play();
		// Camera.main is found through the MainCamera tag that Build sets.
		c = Camera.main.GetComponent<Main>();
		panel = Camera.main.GetComponent<PanelControl>();
		loadSave = GameObject.Find("LoadSave").GetComponent<LoadSave>();
		texts = GameObject.Find("Texts").GetComponent<Texts>();
	}

	string SaveFile (string name) {
		return Path.Combine(folder, "Savegames", name);
	}

	void Run (IEnumerator routine) {
		c.StartCoroutine(routine);
		GameScene.Play();
	}

	void LoadPage4 (int progress) {
		// This is a minimal savegame: page 4, a progress value, the car keys held and Scene44
		// active. Writing it needs the Savegames folder to exist after startup.
		File.WriteAllText(SaveFile("Reperfection.sav"), "ActivePage4\nprogress=" + progress + "\nUI_ItemCarkeys=1\nScene44 SCact\n");
		Run(loadSave.LoadGame());
	}

	void Choose (string dialogId, string hotspot, Answer answer) {
		UICamera.lastHit.transform = GameObject.Find(hotspot).transform;
		Run(texts.StartDialog(dialogId));
		// The dialog's frames have already run, so its answers show. The Play call then runs the
		// chosen answer's coroutine.
		texts.dialog.ChooseAnswer((int)answer);
		GameScene.Play();
	}

	[Fact]
	public void SettingsAreWrittenAtTheFirstStartAndReadAtTheNext () {
		// At the first start there is no config.txt yet, so NewConfig is 1 and the defaults are
		// written.
		Assert.Equal(1, c.GetValue("NewConfig"));
		Assert.Contains("BubbleTime=5", File.ReadAllLines(Path.Combine(folder, "config.txt")));
		c.usedLanguage = "Deutsch";
		c.sound.volumeEffects = 0.3f;
		c.bubble.bubbleTime = 1f;
		c.camControl.cameraZoom = -0.5f;
		loadSave.SaveSettings();
		StartGame();
		Assert.Equal(0, c.GetValue("NewConfig"));
		Assert.Equal("Deutsch", Localization.instance.currentLanguage);
		Assert.Equal(0.3f, c.sound.volumeEffects);
		// A saved bubble time of 1 is expected back as the infinite setting.
		Assert.True(c.bubble.bubbleTimeInfinite);
		Assert.Equal(-0.5f, c.camControl.cameraZoom);
		// A config with only two CRLF lines must still set the language.
		File.WriteAllText(Path.Combine(folder, "config.txt"), "Language=English\r\nVolumeSFX=3\r\n");
		StartGame();
		Assert.Equal("English", Localization.instance.currentLanguage);
	}

	[Fact]
	public void SaveWritesPageValuesAndScenesAndKeepsThreeBackups () {
		// Scene44 is at index 5 of the layout. It is made visible but not activated, so it saves
		// as SCvis. The current Scene31 saves as SCact, and the untouched Scene41 as SCinv.
		panel.scenes[5].GetComponent<Scene>().visible = true;
		// The four saves hold progress 0 to 3. The main file keeps 3, and Backup0, Backup1 and
		// Backup2 keep 2, 1 and 0, newest first.
		for(int i = 0; i < 4; i++){
			c.SetValue("progress", i);
			Run(loadSave.WriteFile());
		}
		string[] saved = File.ReadAllLines(SaveFile("Reperfection.sav"));
		Assert.Equal("ActivePage3", saved[0]);
		Assert.Contains("progress=3", saved);
		Assert.Contains("Scene31 SCact", saved);
		Assert.Contains("Scene44 SCvis", saved);
		Assert.Contains("Scene41 SCinv", saved);
		for(int backup = 0; backup < 3; backup++){
			Assert.Contains("progress=" + (2 - backup), File.ReadAllLines(SaveFile("Backup" + backup + ".sav")));
		}
		Assert.Equal("Save successful.", loadSave.guiTextLabel.text);
	}

	[Fact]
	public void LoadRestoresValuesScenesItemsAndPage () {
		// No savegame has been written in this folder yet.
		Run(loadSave.LoadGame());
		Assert.Equal("No savegame found.", loadSave.guiTextLabel.text);
		// IsDead is not in the file, so loading must reset it to 0.
		c.SetValue("IsDead", 2);
		File.WriteAllText(SaveFile("Reperfection.sav"), "ActivePage4\nprogress=1000\nUI_ItemCarkeys=1\nScene31 SCvis\nScene44 SCact\n");
		c.StartCoroutine(loadSave.LoadGame());
		// After one frame the wait cursor (sprite 3) shows, and it is gone once loading has played
		// out.
		PlayerLoop.Frame();
		Assert.True(c.mouseCursor.cursorType[3].enabled);
		GameScene.Play();
		Assert.False(c.mouseCursor.cursorType[3].enabled);
		Assert.Equal("Loaded.", loadSave.guiTextLabel.text);
		Assert.Equal(1000, c.GetValue("progress"));
		Assert.Equal(0, c.GetValue("IsDead"));
		Assert.True(c.HasItem("Carkeys"));
		Assert.Equal("Page4", panel.currentPage);
		// The SCact scene becomes current, while Scene31, saved only as SCvis, is no longer
		// activated.
		Assert.Equal("Scene44", panel.currentScene.name);
		Assert.False(panel.scenes[1].GetComponent<Scene>().activated);
		Assert.NotNull(GameObject.Find("Hotspot_44_FrontCar"));
	}

	[Fact]
	public void ItemsComeAndGoThroughAvailability () {
		c.itemScript.AcquireItem("Carkeys");
		Assert.True(c.HasItem("Carkeys"));
		Assert.Equal(1, c.GetValue("UI_ItemCarkeys"));
		c.itemScript.LooseItem("Carkeys");
		Assert.False(c.HasItem("Carkeys"));
		c.SetValue("UI_ItemCarkeys", 1);
		c.itemScript.LoadItems();
		Assert.True(c.HasItem("Carkeys"));
		c.itemScript.LooseAllItems();
		Assert.False(c.HasItem("Carkeys"));
		Assert.Equal(0, c.GetValue("UI_ItemCarkeys"));
	}

	[Fact]
	public void TheWaitCursorShowsWhileACutsceneRuns () {
		c.StartCoroutine(texts.StartCutscene("TelephoneRing"));
		PlayerLoop.Frame();
		Assert.True(c.mouseCursor.cursorType[3].enabled);
		GameScene.Play();
		Assert.False(c.mouseCursor.cursorType[3].enabled);
	}

	[Theory]
	[InlineData("Hotspot", 1)]
	[InlineData("SceneChange", 2)]
	[InlineData("Ring", 4)]
	[InlineData("Normal", 0)]
	public void EachCursorShowsItsOwnSprite (string cursor, int sprite) {
		// Exactly one of the five sprites must be enabled.
		c.mouseCursor.ChangeCursor(cursor);
		for(int i = 0; i < 5; i++){
			Assert.Equal(i == sprite, c.mouseCursor.cursorType[i].enabled);
		}
	}

	[Theory]
	[InlineData(1000, "Page3", "Scene31", "Ben: Ich werde Danny einfach selbst abholen.")]
	[InlineData(1300, "Page5", "Scene53", "Ben: Vielleicht schaffe ich es dann zu Danny zu kommen, bevor die Massenkarambolage passiert.")]
	public void FrontCarKeysOption2DrivesOffWithTheKeys (int progress, string page, string scene, string lastLine) {
		// The progress value decides where Ben ends up: 1000 leads to Page3 and Scene31, and 1300
		// to Page5 and Scene53.
		LoadPage4(progress);
		Choose("FrontCarKeys", "Hotspot_44_FrontCar", Answer.FrontCarKeys_Option2);
		Assert.Equal(lastLine, c.bubble.bubbleLabel.text);
		Assert.False(c.HasItem("Carkeys"));
		Assert.True(c.guiControl.calendarCross[4].enabled);
		Assert.Equal(page, panel.currentPage);
		Assert.Equal(scene, panel.currentScene.name);
	}

	[Fact]
	public void TheBathroomDoorShowsItsAnswersAndTakesBenToSarah () {
		LoadPage4(1000);
		Choose("Hotspot_43_Bathroom", "Hotspot_43_Bathroom", Answer.Hotspot_43_Bathroom_Option4);
		// These two members of Answer match the id, and the labels are expected to show their
		// names, with no translation found.
		Assert.Equal("Hotspot_43_Bathroom_Option4", texts.dialog.answerLabels[0].text);
		Assert.Equal("Hotspot_43_Bathroom_Option5", texts.dialog.answerLabels[1].text);
		Assert.Equal("Sarah: Bin gleich soweit!", c.bubble.bubbleLabel.text);
		Assert.Equal("Scene42", panel.currentScene.name);
		Assert.Equal("", texts.dialog.dialogId);
	}

	[Fact]
	public void TheGymCoachSendsBenAway () {
		Choose("SchoolGymCoach", "Char_Coach_31", Answer.SchoolGymCoach_Option1);
		Assert.Equal("Ben: Das hat keinen Sinn.", c.bubble.bubbleLabel.text);
		Assert.Equal("", texts.dialog.dialogId);
	}

	[Fact]
	public void ALineShowsTheTablesTextElseTheTextAfterItsKeyAndWaitsForAClickWhenInfinite () {
		// The English table has this key, so its text replaces "Geladen.", and the speaker's name
		// comes first.
		Run(c.Says("#gui_00215 Geladen.", "Ben", ""));
		Assert.Equal("Ben: Loaded.", c.bubble.bubbleLabel.text);
		c.bubble.bubbleTimeInfinite = true;
		// This key has no entry, so the text after it is shown.
		Run(c.ThinksLeft("#texts0_32520 Das hat keinen Sinn.", "Ben", ""));
		Assert.Equal("Ben: Das hat keinen Sinn.", c.bubble.bubbleLabel.text);
		Assert.True(c.bubble.bubbleLabel.enabled);
		// With infinite time the bubble stays until a click reaches the bubble's object.
		c.bubble.gameObject.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
		GameScene.Play();
		Assert.False(c.bubble.bubbleLabel.enabled);
	}
}
