/*
 * Per-scene flags; PanelControl uncovers a scene's overlay once visible is true.
 */
using UnityEngine;

public class Scene : MonoBehaviour {
	
	public bool visible = false;
	public bool activated = false;
}
