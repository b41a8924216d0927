// Stand-in for NGUI's UICamera: what the player's last click hit (the host sets it).
using UnityEngine;

public class UICamera : MonoBehaviour {
	public static RaycastHit lastHit;
}
