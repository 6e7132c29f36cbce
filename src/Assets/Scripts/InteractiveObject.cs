/*
 * Holds the action the hero calls, passing itself, when it reaches this object.
 */
using UnityEngine;

public class InteractiveObject : MonoBehaviour {
	public delegate void Interaction(hero target);
	public Interaction InteractAction;
}
