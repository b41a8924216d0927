// Unity's part: starts the game with the folder for its data, runs the frames, and hands in the player's actions, one a line.
using System;
using UnityEngine;

if(args.Length < 1){
	Console.WriteLine("usage: Example DATA_FOLDER < actions");
	return 1;
}
Application.persistentDataPath = args[0];
GameScene.Build();
// Runs frames until startup has played out, so the lookups below find the started scene.
GameScene.Play();
Main c = Camera.main.GetComponent<Main>();
LoadSave loadSave = GameObject.Find("LoadSave").GetComponent<LoadSave>();
Texts texts = GameObject.Find("Texts").GetComponent<Texts>();

string line;
while((line = Console.ReadLine()) != null){
	// Each line is trimmed and split at single spaces; an empty line gives one empty word, which
	// no branch reports.
	string[] words = line.Trim().Split(' ');
	if(words[0] == "save"){
		loadSave.StartCoroutine(loadSave.WriteFile());
	}else if(words[0] == "load"){
		loadSave.StartCoroutine(loadSave.LoadGame());
	}else if(words[0] == "settings"){
		loadSave.SaveSettings();
	}else if(words[0] == "take" && words.Length == 2){
		c.itemScript.AcquireItem(words[1]);
	}else if(words[0] == "lose" && words.Length == 2){
		c.itemScript.LooseItem(words[1]);
	}else if(words[0] == "dialog" && words.Length == 3 && GameObject.Find(words[2]) != null){
		// As a click would, this sets the named object as what the last click hit, then starts the
		// dialog.
		UICamera.lastHit.transform = GameObject.Find(words[2]).transform;
		texts.StartCoroutine(texts.StartDialog(words[1]));
	}else if(words[0] == "answer" && words.Length == 2 && Enum.IsDefined(typeof(Answer), words[1])){
		// The word must name a member of Answer, and its numeric value is passed.
		texts.dialog.ChooseAnswer((int)Enum.Parse(typeof(Answer), words[1]));
	}else if(words[0] == "click"){
		c.bubble.gameObject.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
	}else if(words[0] != ""){
		Console.WriteLine("Cannot do: " + line);
	}
	// Frames run after every line, known or not, so each action has played out before the next is
	// read.
	GameScene.Play();
}
return 0;
