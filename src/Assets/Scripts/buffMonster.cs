/*
 * Passes the hero's own effect component named by effectName to its effectsManager.
 */
using UnityEngine;

public class buffMonster : MonoBehaviour {
	public void AddEffect (hero target) {
		target.GetComponent<effectsManager>().AddEffect((effect)target.GetComponent(effectName));
	}
	public string effectName;
}
