/*
 * Spawns a spreading MagicWall visual at the target and plays this object's sound. It then damages
 * every enemy with positive health, destroying and removing from RoomHandler each one that drops
 * to zero.
 */
using UnityEngine;

public class massDamage : effect {
	public int damage;
	
	public Transform graphicEffect;
	public override void DoImpact(Transform target)
	{
		enemy[] enemies = GameObject.FindObjectsOfType<enemy>();

		Transform spawnedEffect = (Transform)Instantiate(graphicEffect, target.position, Quaternion.identity);
		spawnedEffect.GetComponent<MagicWall> ().StartSpread ();
		GetComponent<AudioSource> ().Play ();
				
				
				foreach(enemy item in enemies)
		{
			// Skips enemies already at zero health so they are not removed a second time.
			if(item.baseHealth >0)
			{
				item.baseHealth-= damage;
				if(item.baseHealth <=0)
				{
					Destroy(item.gameObject);
					FindObjectOfType<RoomHandler>().RemoveEnemy(item);
				}
			}
		}
	}
}
