/*
 * Plays a sound effect, chosen by its index into sfxClips, on one shared AudioSource at the
 * effects volume; an index outside the array throws.
 */
using UnityEngine;

public class SoundControl : MonoBehaviour {
	
	public float volumeMusic = 1f;
	public float volumeEffects = 1f;
	public float volumeAmbience = 1f;
	public AudioSource sfxSource;
	public AudioClip[] sfxClips;
	
	public void PlaySFX(int id){
		sfxSource.clip = sfxClips[id];
		sfxSource.volume = volumeEffects;
		sfxSource.Play();
	}
	public void StopSFX(bool fadeOut){
		sfxSource.Stop();
	}
}
