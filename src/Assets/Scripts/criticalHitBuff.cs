/*
 * Gives a critChance percent chance of removing extra health from the target enemy, using the hero
 * on this object.
 */
using UnityEngine;


public class criticalHitBuff : effect {
	public float critChance;
	public float damageModificator;


	public override void DoImpact(Transform target)
	{
		if(Random.Range(0,101)<critChance && target && target.GetComponent<enemy>() && GetComponent<hero>())
		{
			// Removes only the amount beyond base damage: baseDamage 10 with damageModificator 1.5
			// removes 5, truncated to an int.
			target.GetComponent<enemy>().baseHealth -= (int)(GetComponent<hero>().baseDamage*(damageModificator-1));
		}
	}
}
