/*
 * Each frame, puts the room handler's marker on this exit when the empty slot lies more than 0.5
 * units away and no enemies remain; otherwise parks the marker at (100,100).
 */
using UnityEngine;

public class exitRoom : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		RoomHandler roomHandler = FindObjectOfType<RoomHandler>();
		if(roomHandler.emptyRoom && Vector2.Distance(transform.position, roomHandler.emptyRoom.position) > 0.5f && transform)
		{
			if(roomHandler.enemies.Count <= 0)
			{
				roomHandler.marker.position = transform.position;
			}
			else
			{
				roomHandler.marker.position = new Vector2(100,100);
			}
		}
		else
		{
			roomHandler.marker.position = new Vector2(100,100);
		}

	}
}
