using UnityEngine;

public class mainMenu : MonoBehaviour {
	// Use this for initialization
	void Start () {
		 // Moves the blink between the two marks every delay seconds, first after one delay.
		 InvokeRepeating ("StartBlink", delay, delay);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void StartBlink(){
		if (isLoc1) {
						blink.position = loc2.position;	
				} else {
			blink.position = loc1.position;	
		}
		isLoc1 = !isLoc1;
		blink.GetComponent<blink> ().StartBlink ();
	}
	public Transform blink;
	public Transform loc1;
	public Transform loc2;
	public int delay;
	private bool isLoc1 = true;
}
