using UnityEngine;
using System.Collections;

public class CameraControl : MonoBehaviour {
	
	public float cameraZoom = 0f; // The player's zoom setting at a scene, 0 to -1.
	public float comicZoom = -5f; // The whole comic.
	public float zoom = 0f;
	
	public IEnumerator ZoomToComic(bool toComic){
		float startZoom = zoom;
		float targetZoom = cameraZoom;
		if(toComic){
			targetZoom = comicZoom;
		}
		for(int i = 1; i <= 10; i++){
			zoom = startZoom + (targetZoom - startZoom) * i / 10f;
			yield return null;
		}
	}
}
