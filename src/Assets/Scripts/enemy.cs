/*
 * Resolves interaction with an enemy as a fight decided by hero.StartBattle. On a win it pays the
 * reward, returns the enemy's room to RoomHandler's available rooms, lets every deathStrike in the
 * scene hurt the hero, and runs extra steps for guard, boss and buffMonster enemies before leaving
 * a corpse or hiding itself.
 */
using UnityEngine;

public class enemy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		canAttack = true;
		GetComponent<InteractiveObject>().InteractAction+=StartBattle;
	}
	void StartBattle(hero target){
		if (target.StartBattle(this)) {
			int upgradeReward = 0;
			// keyDropChance is a percentage rolled over 0..100; success puts 1 in ClaimReward's
			// third argument, the same slot chest.cs uses to grant a key.
			if (Random.Range(0, 101) < keyDropChance){
				upgradeReward ++;
			}
			target.ClearTarget ();
			RoomHandler handler = FindObjectOfType<RoomHandler>();
			handler.RemoveEnemy(this);
			handler.availableRooms.Add(GetComponent<roomAlign>().currentRoom);
			target.ClaimReward(rewardGold, rewardExp, upgradeReward);
			if (GetComponent<AudioSource>()){
				GetComponent<AudioSource>().Play();
			}
			// Each deathStrike found deals its damage to the hero, and the damage effects flash
			// only when at least one was found.
			deathStrike[] strikes = FindObjectsOfType<deathStrike>();
			foreach (deathStrike strike in strikes){
				target.TakeDamage (strike.damage);
			}
			if (strikes.Length > 0){
				damageEffect[] effects = FindObjectsOfType<damageEffect>();
				foreach (damageEffect effect in effects){
					if (effect.transform){
						effect.ShowEffect();
					}
				}
			}

			// Each defeated guard lowers RoomHandler's key counter; at zero the boss lock opens
			// and the boss's sound plays.
			if (GetComponent<guard>()){
				FindObjectOfType<RoomHandler>().keysLeft--;
				if (FindObjectOfType<RoomHandler>().keysLeft <=0){
					FindObjectOfType<RoomHandler>().bossLock.GetComponent<locker>().OpenLock();
					FindObjectOfType<boss>().GetComponent<AudioSource>().Play();
				}
			}
			if (GetComponent<boss>()){
				GetComponent<boss>().NextStage();
			}
			if (GetComponent<buffMonster>()){
				GetComponent<buffMonster>().AddEffect(target);
			}
			// With a corpse sprite the object stays as a disabled, non-colliding corpse at sorting
			// order 0; otherwise it is hidden and this component removed.
			if (corpse){
				GetComponent<Animator>().enabled = false;
				GetComponent<SpriteRenderer>().sprite = corpse;
				GetComponent<SpriteRenderer>().sortingOrder = 0;
				collider2D.enabled = false;
				if (GetComponent<deathStrike>()){
					GetComponent<deathStrike>().enabled = false;
					Destroy(GetComponent<deathStrike>().effects.gameObject);
				}
				enabled = false;
			}
			else{
				collider2D.enabled = false;
				GetComponent<Animator>().enabled = false;
				GetComponent<SpriteRenderer>().enabled = false;
				Destroy (this);
			}
		}
		else{
			Debug.Log ("Hero lost");
		}
	}
	public int rewardGold;
	public int rewardExp;
	public int baseHealth = 10;
	public int baseDamage = 1;
	public int keyDropChance;
	public Sprite corpse;
	[HideInInspector]
	public bool canAttack;
}
