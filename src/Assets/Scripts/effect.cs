/*
 * Base component for buffs: subclasses override the empty DoImpact and RevertImpact, and
 * impactType tags when they apply.
 */
using UnityEngine;

public class effect : MonoBehaviour {
	public enum ImpactTime{IT_Combat,IT_Step,IT_Level};
	public Vector3 pos;

	public ImpactTime impactType;

	public virtual  void DoImpact(Transform target)
	{

	}

	public virtual void RevertImpact()
	{

	}

}
