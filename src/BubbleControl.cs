/*
 * Shows a speech or thought bubble labelled with the speaker's name, then hides it. It hides after
 * a time set by the text's length, or after a click when bubbleTimeInfinite is set.
 */
using UnityEngine;
using System.Collections;

public class BubbleControl : MonoBehaviour {
	
	public float bubbleTime = 0.5f;
	public bool bubbleTimeInfinite = false;
	public UILabel bubbleLabel;
	public UISprite[] bubbleSprite; // Speech right, speech left, thought right, thought left.
	private bool clicked;
	
	public IEnumerator ShowBubble(string text, string who, bool thought, bool left){
		int bubbleType = 0;
		if(thought){
			bubbleType += 2;
		}
		if(left){
			bubbleType += 1;
		}
		bubbleSprite[bubbleType].enabled = true;
		bubbleLabel.text = who + ": " + text;
		bubbleLabel.enabled = true;
		clicked = false;
		if(bubbleTimeInfinite){
			while(!clicked){
				yield return null;
			}
		}else{
			// With bubbleTime 0.5 and a 20-character text, the wait is 1 + 20 × 0.05 × (0.5 + 0.5)
			// = 2 seconds.
			yield return new WaitForSeconds(1f + text.Length * 0.05f * (0.5f + bubbleTime));
		}
		bubbleLabel.enabled = false;
		bubbleSprite[bubbleType].enabled = false;
	}
	
	void OnClick () {
		clicked = true;
	}
}
