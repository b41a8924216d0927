/*
 * Sends the player's answers on to the open dialog's coroutine, holds a cutscene's extra panel for
 * two seconds between showing and hiding it, and switches which of Ben's pose objects a scene
 * shows. Dialog routines hide the answer labels first, then act on the chosen answer.
 */
using UnityEngine;
using System.Collections;

public partial class Texts : MonoBehaviour {
	
	public IEnumerator StartDialog(string id){
		dialog.ShowAnswers(id);
		yield return null;
	}
	
	public IEnumerator Page3Dialog(int answerId){
		if(dialog.dialogId == "SchoolGymCoach"){
			// Any other dialog id on page 3 leaves the answer unhandled.
			yield return StartCoroutine(Dialog_SchoolGymCoach(answerId));
		}
	}
	
	IEnumerator Dialog_Home_Phone(int answerId){
		yield return StartCoroutine(dialog.DestroyAnswers());
		switch(answerId) {
		// Option 5 ends the phone dialog; any other answer only hides the answers.
		case (int)Answer.Home_Phone_Option5:
			dialog.QuitDialog();
			break;
		default: break;}
	}
	
	// The cutscene's panel shows for a moment; the mouse is disabled meanwhile.
	public IEnumerator StartCutscene(string cutsceneName){
		c.mouseDisabled = true;
		yield return StartCoroutine(c.ExtraPanel(cutsceneName, true));
		yield return new WaitForSeconds(2f);
		yield return StartCoroutine(c.ExtraPanel(cutsceneName, false));
		c.mouseDisabled = false;
	}
	
	void SetBen_Scene41(GameObject scene, int pose){
		SetBen(scene, "Char_Ben_41_", pose);
	}
	void SetBen_Scene43(GameObject scene, int pose){
		SetBen(scene, "Char_Ben_43_", pose);
	}
	// Shows Ben's pose object in the scene and hides his other poses there.
	void SetBen(GameObject scene, string poseName, int pose){
		foreach(Transform child in scene.transform){
			if(child.name.StartsWith(poseName)){
				// For pose 10 in Scene41, Char_Ben_41_10 is shown while _0 and _4 are hidden;
				// children without the prefix are left alone.
				child.gameObject.active = child.name == poseName + pose;
			}
		}
	}
	
	public GameObject GetHitObject(){
		return UICamera.lastHit.transform.gameObject;
	}
}
