/*
 * Keeps the list of effects running on its object. AddEffect enables an effect and appends it by
 * building a longer array, and fires level-time effects at once. RemoveEffect reverts and disables
 * an effect and drops it. Apply fires the effects whose impact time matches.
 */
using UnityEngine;

public class effectsManager : MonoBehaviour {
	public void AddEffect (effect target) {
		// A destroyed effect also counts as false here, through Unity's bool conversion, so it is
		// never added; adding an effect that is already present does nothing at all, not even the
		// level-time impact.
		if (!target || System.Array.IndexOf(activeEffects, target) >= 0){
			return;
		}
		target.enabled = true;
		effect[] effects = new effect[activeEffects.Length + 1];
		activeEffects.CopyTo(effects, 0);
		effects[activeEffects.Length] = target;
		activeEffects = effects;
		if (target.impactType == effect.ImpactTime.IT_Level){
			target.DoImpact(transform);
		}
	}
	public void RemoveEffect (effect target) {
		target.RevertImpact();
		target.enabled = false;
		activeEffects = System.Array.FindAll(activeEffects, e => e != target);
	}
	public void Apply (effect.ImpactTime time, Transform target) {
		foreach (effect e in activeEffects){
			if (e && e.impactType == time){
				e.DoImpact(target);
			}
		}
	}
	public effect[] activeEffects = new effect[0];
}
