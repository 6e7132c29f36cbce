/*
 * Each frame enables the collider only while the hero's money strictly exceeds Cost.
 */
using UnityEngine;

public class paidItem : MonoBehaviour {
	void Update () {
		if (collider2D && FindObjectOfType<hero> ()) {
			collider2D.enabled = FindObjectOfType<hero>().money>Cost;
		}
	}
	public int Cost;
}
