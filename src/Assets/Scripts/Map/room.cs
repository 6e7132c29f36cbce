/*
 * Sets a room's four walls: all up, each up with an even chance, or hidden with the floor when the
 * room is emptied. SetWall switches a wall's collider and sprite together, but ToggleWallCollision
 * switches colliders alone.
 */
using UnityEngine;

public class room : MonoBehaviour {

	public void ResetRoom () {
		foreach (Transform wall in walls){
			SetWall(wall, true);
		}
	}
	public void GenerateRoom () {
		foreach (Transform wall in walls){
			SetWall(wall, Random.Range(0, 2) == 0);
		}
	}
	public void MakeRoomEmpty (bool empty) {
		GetComponent<SpriteRenderer>().enabled = !empty;
		foreach (Transform wall in walls){
			wall.GetComponent<SpriteRenderer>().enabled = !empty && wall.collider2D.enabled;
		}
	}
	public void ToggleWallCollision (bool on) {
		foreach (Transform wall in walls){
			wall.collider2D.enabled = on;
		}
	}
	void SetWall (Transform wall, bool up) {
		wall.collider2D.enabled = up;
		wall.GetComponent<SpriteRenderer>().enabled = up;
	}
	public bool locked;
	public Transform[] walls;
}
