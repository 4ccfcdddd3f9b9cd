/*
 * Plays one randomly chosen clip from audioClips at start.
 */
using UnityEngine;

public class RandomMusic : MonoBehaviour {

	public AudioClip[] audioClips;

	// Use this for initialization
	void Start () {
		// The int overload excludes the upper bound, so the index stays inside the array.
		audio.clip = audioClips[Random.Range(0, audioClips.Length)];
		audio.Play();
	}	
}
