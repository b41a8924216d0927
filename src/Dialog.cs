using UnityEngine;
using System.Collections;

public class Dialog : MonoBehaviour {
	
	public string dialogId = "";
	public UILabel[] answerLabels;
	public Texts texts;
	public PanelControl panel;
	
	// Shows the dialog's answers: the members of Answer whose names, without underscores, start with its id and "Option".
	public void ShowAnswers(string id){
		dialogId = id;
		string answerStart = id.Replace("_", "") + "Option";
		int shown = 0;
		foreach(string answerName in System.Enum.GetNames(typeof(Answer))){
			if(answerName.Replace("_", "").StartsWith(answerStart)){
				answerLabels[shown].text = Localization.instance.Get(answerName);
				shown++;
			}
		}
		for(int i = 0; i < answerLabels.Length; i++){
			answerLabels[i].enabled = i < shown;
		}
	}
	
	public IEnumerator DestroyAnswers(){
		foreach(UILabel answerLabel in answerLabels){
			answerLabel.enabled = false;
		}
		yield return null;
	}
	
	public void QuitDialog(){
		dialogId = "";
		StartCoroutine(DestroyAnswers());
	}
	
	// The player chose an answer.
	public void ChooseAnswer(int answerId){
		if(panel.currentPage == "Page3"){
			StartCoroutine(texts.Page3Dialog(answerId));
		}else if(panel.currentPage == "Page4"){
			StartCoroutine(texts.Page4Dialog(answerId));
		}
	}
}
