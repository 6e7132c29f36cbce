/*
 * Adds two chests and sets chestBonus to 1 on the RoomHandler; RevertImpact subtracts the two
 * chests and sets chestBonus back to 0.
 */
using UnityEngine;

public class bonusChest : effect {

	void Start () {
	
	}
	
	public override void DoImpact(Transform target)
	{
		FindObjectOfType<RoomHandler> ().chestCount +=2;
		FindObjectOfType<RoomHandler> ().chestBonus = 1;
	}
	
	public override void RevertImpact()
	{
		FindObjectOfType<RoomHandler> ().chestCount -=2;
		FindObjectOfType<RoomHandler> ().chestBonus = 0;
	}
}
