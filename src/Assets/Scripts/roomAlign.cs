using UnityEngine;

public class roomAlign : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	public void SetRootRoom(Transform targerRoom){
		currentRoom = targerRoom;
	}
	// Update is called once per frame
	void Update () {
		// Objects die with their room. Otherwise they snap to the room's position every frame.
		if (!currentRoom) {
						Destroy(gameObject);
				}
		if (transform && currentRoom && transform.position != currentRoom.position) {
			transform.position = currentRoom.position;		
		}
	}
	[HideInInspector]
	public Transform currentRoom;
}
