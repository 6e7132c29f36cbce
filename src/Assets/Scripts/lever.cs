/*
 * Runs a one-use lever: interaction opens the locker in targetLock or, if none is set, runs one
 * random entry of Actions, then shows the inactive sprite and disables its tag, collider,
 * interaction and itself. The actions reshuffle rooms, spawn extra enemies or place traps through
 * RoomHandler.
 */
using UnityEngine;
using System.Collections.Generic;

public class lever : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Actions.Add(ResetRooms);
		Actions.Add (SpawnSupport);
		Actions.Add (SpawnTraps);
		GetComponent<InteractiveObject>().InteractAction +=UseLever;
	}
	
	void UseLever(hero target){
		if (targetLock){
			targetLock.OpenLock();
		}
		else{
			if (Actions.Count > 0){
				// Integer Random.Range excludes the maximum, so every index from 0 to Count-1 can
				// be picked.
				Actions[Random.Range(0, Actions.Count)].Invoke();
			}
		}
		GetComponent<SpriteRenderer>().sprite = inactiveSprite;
		transform.tag = "Untagged";
		target.ClearTarget();
		collider2D.enabled = false;
		GetComponent<InteractiveObject>().enabled = false;
		GetComponent<AudioSource>().Play();
		enabled = false;
	}

	void ResetRooms(){
		RoomHandler handler = FindObjectOfType<RoomHandler>();
		// Makes 0 to 63 random picks; picks can repeat, and the empty room and locked rooms are
		// skipped, so fewer rooms may change.
		int roomCount = Random.Range (0,64);
		int roomIndex = 0;
		for (int i=0; i<roomCount;i++){
			roomIndex = Random.Range (0,handler.Rooms.Count);
			if (roomIndex != handler.Rooms.IndexOf(handler.emptyRoom) && !handler.Rooms[roomIndex].GetComponent<room>().locked){
				handler.Rooms[roomIndex].GetComponent<room>().ResetRoom();
				handler.Rooms[roomIndex].GetComponent<room>().GenerateRoom();
			}
		}
	}
	void SpawnSupport(){
		RoomHandler handler = FindObjectOfType<RoomHandler>();
		// Integer division: floor 2 with levelSize 5 gives 10/4 = 2 enemies.
		handler.SpawnEnemies(handler.floor*handler.levelSize/4, true);
	}
	void SpawnChest(){
		RoomHandler handler = FindObjectOfType<RoomHandler>();
		handler.GenerateElements(handler.chestPrefab, 1, true);
	}
	void SpawnTraps(){
		RoomHandler handler = FindObjectOfType<RoomHandler>();
		// Places 1 to floor/2 traps; on floor 1 the range is (1,1), which yields one trap.
		handler.GenerateElements(handler.trapPrefab, Random.Range(1,handler.floor/2+1), true);
	}
	public delegate void LeverAction();
	public List<LeverAction> Actions = new List<LeverAction>();
	public Sprite inactiveSprite;
	[HideInInspector]
	public locker targetLock;
}
