/*
 * Refills the interacting hero to maxHealth, flashes the health display, returns its room to
 * RoomHandler's available rooms, and removes its collider and sprite so it works once.
 */
using UnityEngine;

public class potion : MonoBehaviour {
	// Use this for initialization
	void Start () {
		GetComponent<InteractiveObject>().InteractAction +=HealCharacter;
	}
	// Update is called once per frame
	void Update () {
	
	}
	void HealCharacter(hero target){
		Debug.Log (GetComponent<AudioSource>());
		GetComponent<AudioSource>().Play ();
		target.baseHealth = target.maxHealth;
		FindObjectOfType<GUIManager> ().BlinkHealth ();
		target.ClearTarget ();
		RoomHandler handler = FindObjectOfType<RoomHandler>();
		handler.availableRooms.Add(GetComponent<roomAlign>().currentRoom);
		Destroy(collider2D);
		Destroy (GetComponent<SpriteRenderer>());
	}
}
