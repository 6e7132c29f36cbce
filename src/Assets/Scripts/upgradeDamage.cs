/*
 * Sells a damage upgrade: it upgrades the hero and charges paidItem's Cost. Removing paidItem
 * keeps it from re-enabling the collider, so this sells once.
 */
using UnityEngine;

public class upgradeDamage : MonoBehaviour {
	// Use this for initialization
	void Start () {
		GetComponent<InteractiveObject>().InteractAction +=Upgrade;
	}
	void Upgrade(hero target){
		target.UpgradeDamage ();
		target.ClearTarget ();
		target.money -= GetComponent<paidItem> ().Cost;
		Destroy (deco.gameObject);
		Destroy (GetComponent<paidItem> ());
		collider2D.enabled = false;
	}
	public Transform deco;
}
