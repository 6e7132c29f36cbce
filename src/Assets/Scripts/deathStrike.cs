/*
 * Once its object loses its enemy component, destroys the effects object, if set, and then itself.
 */
using UnityEngine;

public class deathStrike : MonoBehaviour {
	void Update () {
		if (!GetComponent<enemy>()){
			if (effects){
				Destroy(effects.gameObject);
			}
			Destroy(this);
		}
	}
	public int damage;
	[HideInInspector]
	public Transform effects;
}
