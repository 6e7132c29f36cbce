/*
 * On each impact, stops the target enemy from attacking with an evadeChance percent chance, rolled
 * from 0 to 100.
 */
using UnityEngine;

public class evadeBuff : effect {
	public int evadeChance;
	public override void DoImpact(Transform target)
	{
		if(evadeChance>Random.Range(0,101))
		{
			target.GetComponent<enemy>().canAttack=false;
		}
	}
	
}
