/*
 * Plays the AudioSource on the same object.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public void PlayMoveSound () {
		GetComponent<AudioSource>().Play();
	}
}
