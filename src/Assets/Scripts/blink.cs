/*
 * Plays a one-shot pop on this sprite: StartBlink shows it and restarts the timer, then Update
 * spins it 5 degrees per frame while scaling from zero to full size and back, each half taking
 * blinkSpeed seconds, and hides the sprite when the shrink ends.
 */
using UnityEngine;

public class blink : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public void StartBlink(){
		GetComponent<SpriteRenderer>().enabled = true;
		alpha = 0;
		growing = true;
	}
	// Update is called once per frame
	void Update () {
		transform.Rotate(new Vector3(0,0,5));
		alpha += Time.deltaTime;
		if (growing) {
						transform.localScale = Vector3.Lerp (new Vector3 (0, 0, 0), new Vector3 (1, 1, 1), Mathf.Min (alpha / blinkSpeed, 1));
						if (alpha >= blinkSpeed) {
								alpha = 0;
								growing = false;
						}
				} else {
					transform.localScale = Vector3.Lerp (new Vector3 (1, 1, 1),new Vector3 (0, 0, 0), Mathf.Min (alpha / blinkSpeed, 1));
					if (alpha >= blinkSpeed) {
						growing = true;
						GetComponent<SpriteRenderer>().enabled = false;
				}
		}
	}
	public float blinkSpeed = 0.3f;
	private float alpha;
	bool growing = true;
}
