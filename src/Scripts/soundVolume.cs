using UnityEngine;

public class soundVolume : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Read every frame so option volume changes apply at once.
        GetComponent<AudioSource>().volume = FindObjectOfType<OptionsManager>().soundScale;	
	}
}
