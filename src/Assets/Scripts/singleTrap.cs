/*
 * Fires a single dart: Start parks a projectile at (100,100), and Shoot moves it to the trap,
 * launches it, pauses RoomHandler until the dart lands, and removes this component.
 */
using UnityEngine;

public class singleTrap : trap {
	// Use this for initialization
	void Start () {
		projectile =(Transform) Instantiate (projectilePrefab, new Vector2(100,100), Quaternion.identity);
	}
	public override void Shoot (Transform target){
		base.Shoot (target);
		if (!projectile) {
			return;
		}
		GetComponent<AudioSource>().Play();
		projectile.transform.position = transform.position;
		projectile.GetComponent<dart> ().StartShoot (target);
		// With RoomHandler disabled, every trap's Update stops searching for targets.
		FindObjectOfType<RoomHandler> ().enabled = false;
		GetComponent<Animator> ().SetBool ("isActive", false);
		Destroy (this);
	}
	Transform projectile;
}
