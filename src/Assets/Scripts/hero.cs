/*
 * Moves and fights as the hero. Each PerformNextHeroAction runs a breadth-first search over the
 * board grid, where a 2D raycast on layer 0 blocks a step. It keeps its target while that stays
 * reachable, or else takes the nearest reachable enabled interactive object or exit, moves one
 * cell along the shortest path, interacts on arrival and applies step effects. Battles, damage,
 * rewards and upgrades change the stats, which Update sends to GUIManager every frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class hero : MonoBehaviour {
	void Update () {
		GUIManager.UpdateStats(baseHealth, maxHealth, baseDamage, Level, exp, nextLevelXP, money, keys);
	}
	public void PerformNextHeroAction () {
		if (dead){
			return;
		}
		RoomHandler handler = FindObjectOfType<RoomHandler>();
		handler.ResetHeroMove();
		size = handler.levelSize;
		int start = Cell(transform.position);
		if (start < 0){
			return;
		}
		distance = new int[size * size];
		int[] previous = new int[size * size];
		for (int i = 0; i < distance.Length; i++){
			distance[i] = -1;
		}
		distance[start] = 0;
		Queue<int> open = new Queue<int>();
		open.Enqueue(start);
		while (open.Count > 0){
			int c = open.Dequeue();
			for (int d = 0; d < 4; d++){
				int x = c % size + stepX[d], y = c / size + stepY[d], next = y * size + x;
				// The ray runs one unit from the cell centre toward the neighbour on mask 1, so a
				// wall or frame bar between the two cells blocks the step.
				if (x >= 0 && y >= 0 && x < size && y < size && distance[next] < 0 && !Physics2D.Raycast(Centre(c), new Vector2(stepX[d], stepY[d]), 1f, 1).transform){
					distance[next] = distance[c] + 1;
					previous[next] = c;
					open.Enqueue(next);
				}
			}
		}
		if (Distance(target) < 0){
			target = null;
			List<Transform> targets = new List<Transform>();
			foreach (InteractiveObject item in FindObjectsOfType<InteractiveObject>()){
				targets.Add(item.transform);
			}
			if (FindObjectOfType<exitRoom>()){
				targets.Add(FindObjectOfType<exitRoom>().transform);
			}
			foreach (Transform t in targets){
				int d = Distance(t);
				// Ties keep the first target found; a distance of 0 means the hero already stands
				// on it.
				if (d >= 0 && (!target || d < Distance(target))){
					target = t;
				}
			}
			if (!target){
				return;
			}
		}
		int step = Cell(target.position);
		if (step != start){
			// Walks back along previous from the target until the parent is the start, which
			// leaves the first step: for start, a, b, target it stops at a.
			while (previous[step] != start){
				step = previous[step];
			}
			Vector2 centre = Centre(step);
			transform.position = new Vector3(centre.x, centre.y, transform.position.z);
			RaycastHit hit;
			Physics.Raycast(transform.position + new Vector3(0, 0, 1), new Vector3(0, 0, -1), out hit);
			if (hit.transform){
				handler.availableRooms.Remove(hit.transform);
				handler.currentHeroRoom = hit.transform;
			}
		}
		// Interaction needs the hero within half a unit after this step, so a farther target waits
		// for later calls.
		if (target && Vector2.Distance(transform.position, target.position) < 0.5f && target.GetComponent<InteractiveObject>()){
			InteractiveObject.Interaction action = target.GetComponent<InteractiveObject>().InteractAction;
			if (action != null){
				action(this);
			}
		}
		if (step != start){
			GetComponent<effectsManager>().Apply(effect.ImpactTime.IT_Step, transform);
		}
	}
	int Distance (Transform t) {
		if (!t || !t.collider2D || !t.collider2D.enabled){
			return -1;
		}
		InteractiveObject item = t.GetComponent<InteractiveObject>();
		// An object with an InteractiveObject counts only while that component is enabled; any
		// other object counts only if it is an exit.
		if (item ? !item.enabled : !t.GetComponent<exitRoom>()){
			return -1;
		}
		int c = Cell(t.position);
		return c < 0 ? -1 : distance[c];
	}
	int Cell (Vector3 position) {
		// With size 8, size / 2 is 4. An x of -3.5 gives column 0 and 3.5 gives 7, while 4.2 gives
		// 8, which is off the board and returns -1.
		int x = (int)System.Math.Floor(position.x + size / 2), y = (int)System.Math.Floor(position.y + size / 2);
		return x >= 0 && y >= 0 && x < size && y < size ? y * size + x : -1;
	}
	Vector2 Centre (int c) {
		return new Vector2(c % size - size / 2 + 0.5f, c / size - size / 2 + 0.5f);
	}
	public bool StartBattle (enemy target) {
		while (true){
			GetComponent<effectsManager>().Apply(effect.ImpactTime.IT_Combat, target.transform);
			// The hero strikes first each round, and an enemy with canAttack false skips only its
			// first return blow. With damage 1 against a bat of 2 health, the hero takes 1 damage
			// in round one and kills the bat in round two.
			target.baseHealth -= baseDamage;
			if (target.baseHealth <= 0){
				return true;
			}
			if (target.canAttack){
				TakeDamage(target.baseDamage);
			}
			target.canAttack = true;
			if (baseHealth <= 0){
				return false;
			}
		}
	}
	public void TakeDamage (int damage) {
		baseHealth -= damage;
		FindObjectOfType<GUIManager>().BlinkHealth();
		// The dead flag ensures RoomHandler hears of the death only once.
		if (baseHealth <= 0 && !dead){
			dead = true;
			FindObjectOfType<RoomHandler>().HeroIsDead();
		}
	}
	public void ClaimReward (int gold, int experience, int keyCount) {
		GUIManager gui = FindObjectOfType<GUIManager>();
		money += gold;
		exp += experience;
		keys += keyCount;
		if (gold > 0){
			gui.BlinkCoins();
		}
		if (keyCount > 0){
			gui.BlinkKeys();
		}
		// Surplus experience carries over, and each level costs 8 × Level. At level 1, gaining 20
		// gives level 2 with 12 of 16, plus healthUp and damageUp; level 10 is the cap.
		while (Level < 10 && exp >= nextLevelXP){
			exp -= nextLevelXP;
			Level++;
			nextLevelXP = 8 * Level;
			maxHealth += (int)healthUp;
			baseHealth += (int)healthUp;
			baseDamage += (int)damageUp;
			gui.BlinkLevel();
		}
	}
	public void UpgradeHealth () {
		maxHealth += (int)healthUp;
		baseHealth += (int)healthUp;
		FindObjectOfType<GUIManager>().BlinkHealth();
	}
	public void UpgradeDamage () {
		baseDamage += (int)damageUp;
		FindObjectOfType<GUIManager>().BlinkDamage();
	}
	public void ClearTarget () {
		target = null;
	}
	public int Level = 1, nextLevelXP = 8, maxHealth = 14, baseHealth = 14, baseDamage = 1, money, keys;
	public float healthUp = 4, damageUp = 1;
	[HideInInspector]
	public int exp;
	private Transform target;
	private bool dead;
	private int size;
	private int[] distance;
	private static int[] stepX = { 0, 1, 0, -1 }, stepY = { 1, 0, -1, 0 };
}
