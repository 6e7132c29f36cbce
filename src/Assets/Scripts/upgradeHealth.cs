/*
 * Sells a health upgrade: it upgrades the hero and charges paidItem's Cost. Removing paidItem
 * keeps it from re-enabling the collider, so this sells once.
 */
using UnityEngine;

public class upgradeHealth : MonoBehaviour {
	// Use this for initialization
	void Start () {
		GetComponent<InteractiveObject>().InteractAction +=Upgrade;
	}
	void Upgrade(hero target){
		target.UpgradeHealth ();
		target.ClearTarget ();
		target.money -= GetComponent<paidItem> ().Cost;
		Destroy (deco.gameObject);
		Destroy (GetComponent<paidItem> ());
		collider2D.enabled = false;
	}
	public Transform deco;
}
