// Stand-in for NGUI's UILabel: a text widget. The renderer's part: an enabled label's text is printed when it is shown or changes.
using UnityEngine;

public class UILabel : MonoBehaviour {
	private string labelText = "";
	private bool shown;

	public string text {
		get { return labelText; }
		set {
			shown = shown && value == labelText;
			labelText = value;
			Draw();
		}
	}

	public override bool enabled {
		get { return base.enabled; }
		set {
			base.enabled = value;
			shown = shown && value;
			Draw();
		}
	}

	private void Draw () {
		if(base.enabled && !shown && labelText != ""){
			shown = true;
			System.Console.WriteLine(labelText);
		}
	}
}
