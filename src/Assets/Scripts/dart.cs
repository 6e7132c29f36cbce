/*
 * Flies a projectile to a target over a duration fixed at launch, then damages a hero or enemy it
 * reaches and destroys itself. singleTrap disables RoomHandler before calling StartShoot, and
 * HitTarget enables it again.
 */
using UnityEngine;

public class dart : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	public void StartShoot(Transform target){
		currentTarget = target;
		// The look rotation's y Euler angle becomes the sprite's z rotation, turning the dart
		// toward the target in the 2D plane.
		Quaternion lookRotation = Quaternion.LookRotation (-transform.position + currentTarget.position);
		transform.rotation = Quaternion.Euler(0,0,lookRotation.eulerAngles.y);
		isActive = true;
		startPosition = transform.position;
		// Duration is distance divided by speed: 3 units at speed 1 gives 3 seconds, kept even if
		// the target moves during the flight.
		travelTime = Vector2.Distance (transform.position, currentTarget.position)/speed;
	}
	
	// Update is called once per frame
	void Update () {
		if (isActive) {
						passTime += Time.deltaTime;
						if (currentTarget) {
								transform.position = Vector3.Lerp (startPosition, currentTarget.position, passTime / travelTime);
						}
						// A target destroyed mid-flight ends the flight at once, and HitTarget
						// then only destroys the dart.
						if (passTime >= travelTime || !currentTarget) {
								HitTarget ();
						}
				}
	}
	void HitTarget(){
		if (!currentTarget) {
			Destroy (gameObject);
			return;
		}
		if (currentTarget.GetComponent<hero> ()) {
			currentTarget.GetComponent<hero>().TakeDamage(damage);		
		}
		if (currentTarget.GetComponent<enemy> ()) {
			// Enemy health is lowered directly; at zero or below the enemy leaves RoomHandler's
			// enemies list and its object is destroyed.
			currentTarget.GetComponent<enemy>().baseHealth-=damage;
			if (currentTarget.GetComponent<enemy>().baseHealth <=0){
				FindObjectOfType<RoomHandler>().enemies.Remove(currentTarget.GetComponent<enemy>());
				Destroy(currentTarget.GetComponent<enemy>().gameObject);
			}
		}
		FindObjectOfType<RoomHandler>().enabled = true;
		Destroy (gameObject);
	}
	public int speed =1;
	public int damage;
	private Transform currentTarget;
	private bool isActive = false;
	private Vector3 startPosition;
	private float travelTime;
	private float passTime;
}
