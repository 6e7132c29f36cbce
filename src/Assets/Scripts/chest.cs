/*
 * Opens a chest for the interacting hero, granting either a random health or damage upgrade, one
 * key, or gold, then plays its sound, drops its collider and shows the opened sprite.
 */
using UnityEngine;

public class chest : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GetComponent<InteractiveObject>().InteractAction +=SetAward;
	}
	
	void SetAward (hero target) {
		target.ClearTarget();
		// Integer Random.Range excludes the maximum, so rolls span 0..100; a chance of 25 succeeds
		// on 25 of 101 values.
		int upgradeDrop = Random.Range(0, 101);
		if (upgradeDrop < upgradeDropChance){
			upgradeDrop = Random.Range(0,2);
			if (upgradeDrop == 0){
				target.UpgradeHealth();
			}
			else{
				target.UpgradeDamage();
			}
		}
		else{
			int keyDrop = Random.Range(0, 101);
			if (keyDrop < keyDropChance){
				target.ClaimReward(0,0,1);
			}
			else{
				target.ClaimReward(Random.Range(minGoldReward, maxGoldReward + 1),0,0);
			}
		}
		GetComponent<AudioSource>().Play();
		Destroy(collider2D);
		GetComponent<SpriteRenderer>().sprite = opened;
	}
	public int minGoldReward;
	public int maxGoldReward;
	public int upgradeDropChance;
	public int keyDropChance;
	public Sprite opened;
}
