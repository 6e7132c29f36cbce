/*
 * Keeps the main orthographic camera's size tied to the screen height and, once started, scrolls
 * this object downward each frame until it settles at the origin. Awake and Update recompute the
 * size whenever the stored screen dimensions differ from the current ones. StartTransition only
 * sets the flag that Update checks.
 */
using UnityEngine;

public class AdjustCamera : MonoBehaviour {

	int screenHeight, screenWidth;
	public float transitionSpeed = 1;
	bool transitioning = false;

	// Use this for initialization
	void Awake() {
		screenHeight = Screen.height;
		screenWidth = Screen.width;
		
		SetCommonCamera ();
	}
	
	public void StartTransition()
	{
		Debug.Log ("transition");
		transitioning = true;
	}

	// Update is called once per frame
	void Update () {
		if (screenHeight != Screen.height || screenWidth != Screen.width) {
			screenHeight = Screen.height;
			screenWidth = Screen.width;
			
			SetCommonCamera ();
		}
		if(transitioning)
		{
			Debug.Log ("transition");
			transform.Translate(new Vector3(0,-transitionSpeed *Time.deltaTime));
			Vector3 location = transform.position;
			// Wraps around when the object drops below the view: with orthographicSize 5, anything
			// under y -15 jumps to y 15.
			if(location.y < -(Camera.main.orthographicSize +10))
			{
				transform.position = new Vector3(transform.position.x, 15, transform.position.z);
			}
			if(Vector3.Distance(transform.position,new Vector3(0,0,transform.position.z))<0.3f)
			{
				transform.position = new Vector3(0,0,transform.position.z);
				transitioning = false;
			}

		}
	}

	void SetCommonCamera() {


		// Integer division means heights under 320 give 0 and the size stays unchanged; a height
		// of 720 gives 720/(64*2) = 5.625.
		if(Screen.height/320 !=0)
		{
			Camera.main.orthographicSize = Screen.height /(64f*(Screen.height /320));
		}
	}
}
