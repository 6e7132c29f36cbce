using UnityEngine;

public class keyItem : MonoBehaviour {
	// Use this for initialization
	void Start () {
		GetComponent<InteractiveObject>().InteractAction +=GetPayment;
	}
	/// <summary>
	/// Costs the hero one key, then removes itself so it runs once.
	/// </summary>
	void GetPayment(hero target){
		target.keys--;
		wasActivated = true;
		collider2D.enabled = false;
		Destroy (this);
	}
	// Update is called once per frame
	void Update () {

		// The collider is only active while the hero holds a key.
		if (!wasActivated && collider2D && FindObjectOfType<hero>()) {
			collider2D.enabled = FindObjectOfType<hero>().keys > 0;
		}
	}
	private bool wasActivated = false;
}
