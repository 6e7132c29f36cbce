/*
 * Locks a room by marking and clearing it in LockRoom; OpenLock unlocks and regenerates that room,
 * then destroys the lock.
 */
using UnityEngine;

public class locker : MonoBehaviour {
	public void OpenLock(){
		lockedRoom.locked = false;
		lockedRoom.GenerateRoom();
		Destroy (gameObject);
	}
	public void LockRoom(room target){
		lockedRoom = target;
		target.locked = true;
		target.ResetRoom();
	}
	private room lockedRoom;
}
