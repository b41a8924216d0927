// Stand-in for NGUI's UISprite: a sprite widget (no renderer here); enabled shows it, alpha is its opacity.
using UnityEngine;

public class UISprite : MonoBehaviour {
	public float alpha = 1f;
}
