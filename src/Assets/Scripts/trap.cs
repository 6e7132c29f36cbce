/*
 * Serves as the base trap, which while RoomHandler is enabled looks for a target each frame and
 * passes it to Shoot, which subclasses override. The hero is preferred when in line with the trap
 * and unobstructed; otherwise the first enemy found by rays up, right, down and left is chosen.
 */
using UnityEngine;
using System.Collections.Generic;

public class trap : MonoBehaviour {
	// Use this for initialization
	void Start () {
		handler = FindObjectOfType<RoomHandler> ();
	}
		
	// Update is called once per frame
	void Update () {
		if (FindObjectOfType<RoomHandler> ().enabled) {
			Transform target = GetTarget ();
			if (target){
				Shoot (target);
			}
		}
	}
	public void CheckTargets(){
		if (FindObjectOfType<RoomHandler> ().enabled) {
			Transform target = GetTarget ();
			if (target){
				Shoot (target);
			}
		}
	}
	public virtual Transform GetTarget(){
		// The hero takes priority over any enemy the rays would find.
		if (CheckHero ()) {
			return FindObjectOfType<hero>().transform;
		}
		List<RaycastHit2D> directions = GetDirections ();
		foreach (RaycastHit2D hit in directions) {
			if (hit.transform && hit.transform.GetComponent<enemy>()){
				return hit.transform;
			}
		}
		return null;
	}
	public bool CheckHero(){
		if (FindObjectOfType<hero>()){
			// Within 0.1 units on x or y counts as the same row or column.
			if (Mathf.Abs(FindObjectOfType<hero>().transform.position.x - transform.position.x) < 0.1f ||
			    Mathf.Abs(FindObjectOfType<hero>().transform.position.y - transform.position.y) < 0.1f){
				// The ray uses layer mask 1, the Default layer only, and any hit before the hero
				// blocks the shot.
				RaycastHit2D hit = Physics2D.Raycast(transform.position,FindObjectOfType<hero>().transform.position - transform.position, Vector2.Distance(FindObjectOfType<hero>().transform.position, transform.position), 1);
				return !hit.transform;
			}
		}
		return false;
	}
	/// <summary>
	/// Does nothing here; subclasses supply the firing.
	/// </summary>
	public virtual void Shoot (Transform target){

	}
	List<RaycastHit2D> GetDirections(){
		List<RaycastHit2D> hits = new List<RaycastHit2D> ();
		// Rays have no distance limit, and this order decides which enemy wins when several are in
		// line.
		hits.Add (Physics2D.Raycast (transform.position, new Vector2 (0, 1)));
		hits.Add (Physics2D.Raycast (transform.position, new Vector2 (1, 0)));
		hits.Add (Physics2D.Raycast (transform.position, new Vector2 (0, -1)));
		hits.Add (Physics2D.Raycast (transform.position, new Vector2 (-1, 0)));
		return hits;
	}
	[HideInInspector]
	public RoomHandler handler;
	public Transform projectilePrefab;
}
