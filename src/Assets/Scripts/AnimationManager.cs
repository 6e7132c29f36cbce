/*
 * Moves and turns objects over fixed times, and runs the fade shown on winning. Starting a move or
 * turn on a transform first completes any running one on it, so a transform has at most one at a
 * time. When a room move ends, RoomHandler is told that movement stopped, and after a room move or
 * any turn it checks the hero's turn.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimationManager : MonoBehaviour {
	class Animation {
		public Transform target;
		public Vector3 endPosition;
		public Quaternion endRotation;
		public bool rotation;
		public bool isRoom;
		public Vector3 startPosition;
		public float passTime;
	}
	void Awake () {
		GameEventManager.GameWin += GameWin;
	}
	void GameWin () {
		alphaFadeValue = 1;
	}
	public void MoveObject (Transform target, Vector3 position, bool isRoom) {
		Finish(target);
		animations.Add(new Animation { target = target, startPosition = target.position, endPosition = position, isRoom = isRoom });
	}
	public void RotateObject (Transform target) {
		Finish(target);
		animations.Add(new Animation { target = target, rotation = true, endRotation = target.rotation * Quaternion.Euler(0, 0, 90) });
	}
	void Finish (Transform target) {
		foreach (Animation a in animations.ToArray()){
			if (a.target == target){
				End(a);
			}
		}
	}
	void End (Animation a) {
		animations.Remove(a);
		if (a.rotation){
			a.target.rotation = a.endRotation;
		}
		else{
			a.target.position = a.endPosition;
		}
		RoomHandler handler = FindObjectOfType<RoomHandler>();
		if (a.isRoom){
			handler.MovementStopped();
		}
		if (a.isRoom || a.rotation){
			handler.CheckHeroTurn();
		}
	}
	void Update () {
		// From 1, the fade falls by deltaTime / fadeTime each frame and reaches 0 after one
		// second, or 60 frames.
		alphaFadeValue = Mathf.Max(0, alphaFadeValue - Time.deltaTime / fadeTime);
		foreach (Animation a in animations.ToArray()){
			if (!a.target){
				animations.Remove(a);
				continue;
			}
			a.passTime += Time.deltaTime;
			if (a.passTime >= (a.rotation ? rotateTime : moveTime)){
				End(a);
			}
			else if (a.rotation){
				// Each frame adds 90 * deltaTime / rotateTime degrees, and End then snaps to the
				// exact end rotation.
				a.target.Rotate(new Vector3(0, 0, 90 * Time.deltaTime / rotateTime));
			}
			else{
				a.target.position = Vector3.Lerp(a.startPosition, a.endPosition, a.passTime / moveTime);
			}
		}
	}
	public float moveTime = 0.2f;
	public float rotateTime = 0.2f;
	public float fadeTime = 1f;
	[HideInInspector]
	public float alphaFadeValue;
	private List<Animation> animations = new List<Animation>();
}
