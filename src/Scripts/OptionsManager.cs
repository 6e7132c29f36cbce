/*
 * Holds the sound and music volume scales; both stay 1 until a setter stores another value.
 */
using UnityEngine;

public class OptionsManager : MonoBehaviour {
	public void SetSoundScale (float scale) {
		soundScale = scale;
	}
	public void SetMusicScale (float scale) {
		musicScale = scale;
	}
	public float soundScale = 1;
	public float musicScale = 1;
}
