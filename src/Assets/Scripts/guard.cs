using UnityEngine;

/// <summary>
/// Marker only: enemy checks for it to count down keysLeft on death.
/// </summary>
public class guard : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
