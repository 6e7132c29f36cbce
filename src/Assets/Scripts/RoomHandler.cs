/*
 * Builds a levelSize by levelSize grid of room tiles once, then on every floor resets the tiles,
 * picks one as the sliding gap, places the exit and fills rooms with locks, chests, enemies and
 * items. Rooms are taken from availableRooms and removed as they are used, so no two placed things
 * share a room. Update reads the mouse each frame: a left click rotates a room, and a right or
 * middle click slides a neighbouring room into the gap. When the exit lines up with the gap and
 * the hero stands on it, the floor goes up and ResetLevel runs again. Floor 10 starts the boss
 * fight instead of the normal spawns. Game events switch the component on and off, and GameStart
 * must run GenerateRooms before ResetLevel, because ResetLevel uses the grid, exit, marker,
 * selection and hero created there.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class enemyTeer
{
	public Transform[] enemyPrefabs;
}


public class RoomHandler : MonoBehaviour {

	[HideInInspector]
	public Transform hero;
	public Transform roomPrefab;
	public Transform damageEffectPrefab;
	[HideInInspector]
	public List<Transform> Rooms = new List<Transform>();
	[HideInInspector]
	public List<Transform> availableRooms = new List<Transform>();
	[HideInInspector]
	public Transform emptyRoom;
	public Transform heroPrefab;

	public Transform[] enemyPrefabs;
	private List <Transform> damageEffects = new List<Transform>();
	public Transform chestPrefab;
	public Transform goodChestPrefab;
	public Transform monsterChestPrefab;
	public Transform bloodChestPrefab;

	[HideInInspector]
	public int chestCount = 3;
	[HideInInspector]
	public int maxNextHeroMove = 2;
	[HideInInspector]
	public int maxNextEnemyMove = 4;
	[HideInInspector]
	public List<enemy> enemies = new List<enemy>();
	[HideInInspector]
	public List <Transform> enemyRooms = new List<Transform>();
	[HideInInspector]
	public int chestBonus;
	private Transform traceObject;

	private int nextHeroMove;
	private int nextEnemyMove;
	/// <summary>
	/// Side length of the square grid, which gives levelSize * levelSize rooms.
	/// </summary>
	public int levelSize = 8;
	public int startFloor = 2;


	/// <summary>
	/// Floor 10 is the boss floor; most spawns in ResetLevel apply only below it.
	/// </summary>
	public int floor = 10;
	public Transform exitPrefab;
	/// <summary>
	/// Exit instance; its collider is enabled only while it sits on the empty room's position.
	/// </summary>
	private Transform exitRoom;

	public Transform potionPrefab;
	public Transform markerPrefab;
	public Transform lockPrefab;
	public Transform[] lockRewards;
	public Transform leverPrefab;
	public Transform platePrefab;
	[HideInInspector]
	public Transform marker;
	public Transform selectPrefab;
	public Transform currentHeroRoom;
	[HideInInspector]
	public Transform selection;
	public Transform trapPrefab;

	public Transform infoPrefab;
	[HideInInspector]
	public Transform info;
	private Transform rayTraceObject;

	public Transform altarPrefab;

	public Transform healthUpgradePrefab;
	public Transform damageUpgradePrefab;
	public Transform[] bossPrefabs;
	public Transform bossTrapPrefab;
	public Transform guardsPrefab;
	public Transform[] buffGuardsPrefabs;
	[HideInInspector]
	public int keysLeft;
	[HideInInspector]
	public Transform bossLock;

	/// <summary>
	/// Keeps Update off until GameStart fires.
	/// </summary>
	void Awake ()
	{
		enabled = false;
		GameEventManager.GameStart += GameStart;
		GameEventManager.GameOver += GameOver;
		GameEventManager.ContinueGame += ContinueGame;
		GameEventManager.PauseGame += GamePause;
	}

	void Start () {
		GUIManager.UpdateFloor(floor);
	}

	public void RemoveEnemy(enemy target)
	{
		enemies.Remove(target);
	}

	/// <summary>
	/// Clears the old gap and every object carrying dispose, regenerates all rooms and refills the
	/// pool, then draws the gap, exit, mechanisms, items, enemies and finally the hero from the
	/// pool.
	/// </summary>
	private void ResetLevel()
	{
		if(emptyRoom)
		{
			emptyRoom.GetComponent<room>().MakeRoomEmpty(false);
		}
		var objects = FindObjectsOfType<dispose>();
		foreach(var obj in objects)
		{
			Destroy(obj.gameObject);
		}
		availableRooms.Clear();
		foreach(var room in Rooms)
		{
			room.GetComponent<room>().ResetRoom();
			room.GetComponent<room>().GenerateRoom();
			availableRooms.Add(room);
		}


		// The integer Random.Range excludes its upper bound, so every index is valid.
		var emptyRoomIndex = Random.Range(0,availableRooms.Count);
		availableRooms[emptyRoomIndex].GetComponent<room>().MakeRoomEmpty(true);
		emptyRoom = availableRooms[emptyRoomIndex];
		availableRooms.Remove(emptyRoom);

		// The exit is drawn from the whole grid, not from the pool, and that room stays in the
		// pool unless the lock branch below removes it.
		var exitIndex = Random.Range(0,levelSize * levelSize);
		Debug.Log(Rooms.Count);
		exitRoom.position = Rooms[exitIndex].position;
		exitRoom.collider2D.enabled = false;

		// On floors 5 to 9 there is a one in two chance to lock the exit's room and place a lever
		// for it in another free room.
		if (floor >= 5 && floor < 10) {
			if(Random.Range(0,2) == 0)
			{
				var newLock = Instantiate(lockPrefab, Rooms[exitIndex].position, Quaternion.identity) as Transform;
				newLock.GetComponent<locker>().LockRoom(Rooms[exitIndex].GetComponent<room>());
				availableRooms.Remove(Rooms[exitIndex]);
				var newLever = Instantiate(leverPrefab, new Vector2(10,10),Quaternion.identity) as Transform;
				var leverIndex = Random.Range(0,availableRooms.Count);
				newLever.GetComponent<roomAlign>().SetRootRoom(availableRooms[leverIndex]);
				availableRooms.Remove(availableRooms[leverIndex]);
				newLever.GetComponent<lever>().targetLock = newLock.GetComponent<locker>();
			}
			SpawnMechanism();
		}

		if (floor >= 4 && floor < 10) {
			GenerateElements (altarPrefab, Random.Range(0,2), false);
		}

		enemies.Clear();
		if (floor < 10) {
			GenerateElements (chestPrefab, chestCount, false);
			// The enemy budget grows with the floor: floor 3 with levelSize 8 gives 24 points.
			SpawnEnemies (floor * levelSize, false);
			GenerateElements (potionPrefab, 3, false);
		}
		if (floor >= 2 && floor < 10) {
			// The upper bound grows every three floors: floor 6 gives 0 to 3 good chests, plus
			// chestBonus.
			GenerateElements(goodChestPrefab, Random.Range(0,floor/3+2) + chestBonus, false);
		}

		if (floor >= 3 && floor < 10) {
			// floor / 5 + 2 gives 0 to 1 upgrades on floors 3 and 4, and 0 to 2 on floors 5 to 9.
			GenerateElements (damageUpgradePrefab, Random.Range (0, floor / 5 + 2), false);
			GenerateElements (healthUpgradePrefab, Random.Range (0, floor / 5 + 2), false);
		}
		if (floor >= 6 && floor < 10) {
			GenerateElements(platePrefab, Random.Range(0,10), false);
		}

		if (floor >= 7 && floor < 10 && Random.Range(0,2)==0) {
			GenerateElements(bloodChestPrefab, 1, false);
		}

		if (floor >= 8 && floor < 10 && Random.Range(0,2)==0) {
			GenerateElements(monsterChestPrefab, 1, false);
		}

		if (floor >= 9 && floor < 10) {
			GenerateElements(trapPrefab, Random.Range(0,4), false);
		}

		nextHeroMove = maxNextHeroMove;
		nextEnemyMove = maxNextEnemyMove;
		GUIManager.UpdateMoves(nextHeroMove);
		marker.position = new Vector2(100,100);
		selection.position = new Vector2(100,100);

		// Damage effects are attached as children of the hero and of each deathStrike object,
		// which also keeps a reference to its effect.
		var dmgEff = Instantiate(damageEffectPrefab, hero.position, Quaternion.identity) as Transform;
		damageEffects.Add (dmgEff);
		dmgEff.parent = hero;
		var deaths = FindObjectsOfType<deathStrike>();
		foreach(var death in deaths)
		{
			dmgEff = Instantiate(damageEffectPrefab, death.transform.position, Quaternion.identity) as Transform;
			damageEffects.Add(dmgEff);
			dmgEff.parent = death.transform;
			death.effects = dmgEff;
		}
		// The hero is placed after all spawns, so it lands in a room left free by them.
		var randomHeroIndex = Random.Range(0,availableRooms.Count);
		hero.position = availableRooms[randomHeroIndex].position;
		currentHeroRoom = availableRooms[randomHeroIndex];
		availableRooms.Remove(availableRooms[randomHeroIndex]);

		foreach(var effect in hero.GetComponent<effectsManager>().activeEffects)
		{
			hero.GetComponent<effectsManager>().RemoveEffect(effect);
		}
		if (floor == 10) {
			BossBattleFirstStage();
		}
	}

	/// <summary>
	/// Places 0 to 3 locks. Each lock takes one room and puts a random lockRewards item in it, and
	/// each lock's lever takes a second room. Extra levers with no target follow when at least one
	/// lock exists.
	/// </summary>
	void SpawnMechanism()
	{
		var locks = Random.Range(0,4);
		for (int i = 0; i < locks; i++) 
		{
			var newLock = Instantiate(lockPrefab, new Vector2(10,10), Quaternion.identity) as Transform;
			var lockIndex = Random.Range(0,availableRooms.Count);
			newLock.position = availableRooms[lockIndex].position;
			newLock.GetComponent<locker>().LockRoom(availableRooms[lockIndex].GetComponent<room>());
			var lockReward = Instantiate(lockRewards[Random.Range(0,lockRewards.Length)], availableRooms[lockIndex].position,Quaternion.identity) as Transform;
			lockReward.GetComponent<roomAlign>().SetRootRoom(availableRooms[lockIndex]);
			availableRooms.Remove(availableRooms[lockIndex]);

			var newLever = Instantiate(leverPrefab, new Vector2(10,10),Quaternion.identity) as Transform;
			lockIndex = Random.Range(0,availableRooms.Count);
			newLever.GetComponent<roomAlign>().SetRootRoom(availableRooms[lockIndex]);
			availableRooms.Remove(availableRooms[lockIndex]);
			newLever.GetComponent<lever>().targetLock = newLock.GetComponent<locker>();


		}

		if(locks >0)
		GenerateElements (leverPrefab, Random.Range(0,locks+1),false);
	}






	private void GenerateRooms()
	{
		// Without a room prefab no grid or helper objects are made.
		if(!roomPrefab)
		{
			return;
		}

		if(Rooms.Count <= 0)
		{
			for (int w = 0; w < levelSize; w++) 
			{
				for (int h = 0; h < levelSize; h++) 
				{
					// h drives x and w drives y. With levelSize 8 and a scale of 1, -8/2 + 0.5 + h
					// spans -3.5 to 3.5, which centres the grid on the origin.
					Vector3 v = new Vector3((-levelSize/2) + (roomPrefab.localScale.x/2) + h,(-levelSize/2) + (roomPrefab.localScale.y/2) + w,0);
					Rooms.Add(Instantiate(roomPrefab, v, Quaternion.identity) as Transform);
				}
			}
		}
		if(!exitRoom)
		{
			exitRoom = Instantiate(exitPrefab, new Vector2(100,100), Quaternion.identity) as Transform;
		}
		if(!marker)
		{
			marker = Instantiate(markerPrefab, new Vector2(100,100), Quaternion.identity) as Transform;
		}

		// The hero is always destroyed and re-created, so every game starts from the heroPrefab
		// stats set by SetHeroStats.
		if(hero)
		{
			Destroy(hero.gameObject);
		}
		if(!info)
		{
			info = Instantiate(infoPrefab, new Vector2(100,100), Quaternion.identity) as Transform;
		}
		hero = Instantiate(heroPrefab, new Vector3(100,100,0), Quaternion.identity) as Transform;

		if(!selection)
		{
			selection = Instantiate(selectPrefab, new Vector2(100,100), Quaternion.identity) as Transform;
		}
	}



	/// <summary>
	/// Acts only within 1.2 units: at unit spacing, side neighbours are 1 apart and diagonals about
	/// 1.41. The gap jumps to the target's spot at once, while the target animates into the old
	/// gap.
	/// </summary>
	private void MoveRoomToEmptySpace (Transform targetRoom, bool heroRoom)
	{
		var tempPos = emptyRoom.position;
		if (Vector3.Distance(targetRoom.position, emptyRoom.position) <= 1.2f) {

			if (heroRoom)
			{
				// Parenting makes the hero ride with the sliding room; MovementStopped removes it.
				hero.parent = targetRoom;
			}
			emptyRoom.position = targetRoom.position;
				FindObjectOfType<AnimationManager>().MoveObject(targetRoom,tempPos, true);
				FindObjectOfType<SoundManager>().PlayMoveSound();
		}
	}

	/// <summary>
	/// Detaches the hero, then casts a ray along -z from just in front of the hero to find the room
	/// it now stands on. If that room is still in the pool, it is taken out and recorded as
	/// currentHeroRoom.
	/// </summary>
	public void MovementStopped()
	{
		if(hero.parent!= null)
		{
			hero.parent = null;

		}
		RaycastHit hit;
		Physics.Raycast(hero.transform.position+new Vector3(0,0,1),new Vector3(0,0,-1), out hit);

		if (availableRooms.Contains(hit.transform)) 
		{
			availableRooms.Remove(hit.transform);
			currentHeroRoom = hit.transform;
		}
	}

	/// <summary>
	/// Spends the enemyPower budget on at most 16 enemies, where the prefab at index t costs t + 1.
	/// lowBound raises the weakest type when the budget is large compared with the spawns left.
	/// With budget 24, floor 3, 5 prefabs and i = 16: lowBound = max(0, 1 - 1) = 0, enemyMax =
	/// min(min(24, 4), 6) = 4, and the index is drawn from 0 to 2.
	/// </summary>
	public void SpawnEnemies(float enemyPower, bool scale)
	{

		var enemyP = 0f;
		var maxSpawn = 16;
		Transform newEnemy;
		var enemyType = 0;
		int enemyMax;
		var lowBound = 0;
		enemyP = enemyPower;

		for (int i = maxSpawn; enemyP >0 && i >0; i--) 
		{
			lowBound = Mathf.Max(0,(int)(enemyP/i)-1);
			enemyMax = Mathf.Min(Mathf.Min((int)enemyP,(floor+1)), enemyPrefabs.Length + 1);
			enemyType = Random.Range(lowBound, enemyMax-1);
			var prefab = enemyPrefabs[enemyType];

			newEnemy = Instantiate(prefab, new Vector2(100,100), Quaternion.identity) as Transform;

			if(scale)
			{
				if(newEnemy.GetComponent<scaler>())
				{
					newEnemy.GetComponent<scaler>().StartScale();
				}
			}

			var spawnLocationIndex = Random.Range(0,availableRooms.Count);


			// Each enemy takes one pool room and is registered in enemies, which the exit script
			// checks.
			newEnemy.GetComponent<roomAlign>().SetRootRoom(availableRooms[spawnLocationIndex]);
			enemies.Add(newEnemy.GetComponent<enemy>());
			availableRooms.Remove(availableRooms[spawnLocationIndex]);
			enemyP -= (enemyType + 1);
		}
	}

	/// <summary>
	/// Counts one player move. The hero acts when nextHeroMove reaches 0, and ResetHeroMove
	/// restores the count.
	/// </summary>
	public void CheckHeroTurn()
	{
		nextHeroMove-=1;
		nextEnemyMove-=1;
		if(nextHeroMove <= 0)
		{
			hero.GetComponent<hero>().PerformNextHeroAction();
		}
		GUIManager.UpdateMoves(nextHeroMove);
	}

	public void ResetHeroMove()
	{
		nextHeroMove = maxNextHeroMove;
	}

	/// <summary>
	/// Spawns count copies at (100,100), then aligns each to a random pool room and removes that
	/// room. The pool must hold at least count rooms. If scale is set, a scaler on the copy starts
	/// its scaling.
	/// </summary>
	public void GenerateElements(Transform prefab, int count, bool scale)
	{
		for (int i = 0; i < count; i++) 
		{
			Transform newEl = Instantiate(prefab, new Vector3(100,100,0), Quaternion.identity) as Transform;

			if(scale)
			if(newEl.GetComponent<scaler>())
			{
				newEl.GetComponent<scaler>().StartScale();
			}

			var randomRoomIndex = Random.Range(0,availableRooms.Count);
			
			newEl.GetComponent<roomAlign>().SetRootRoom(availableRooms[randomRoomIndex]);
			availableRooms.Remove(availableRooms[randomRoomIndex]);
		}
	}

	public void HeroIsDead()
	{
		// Invoke looks the method up by name after 1 second, so renaming StartGameOver breaks this
		// call.
		Invoke ("StartGameOver",1);
	}

	void StartGameOver()
	{
		GameEventManager.TriggerGameOver();
	}

	void Update () 
	{
	


		// Uses a 3D raycast to find rooms and a 2D ray intersection to find enemies, both from the
		// mouse position.
		RaycastHit hit = new RaycastHit();

		Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit);

		RaycastHit2D rayHit2D = Physics2D.GetRayIntersection(Camera.main.ScreenPointToRay(Input.mousePosition));
		rayTraceObject = rayHit2D.transform;

		traceObject = hit.transform;


		// Locked rooms and the gap cannot be rotated or moved. Returning skips the exit and info
		// updates for that frame.
		if (Input.GetButtonDown("Fire1") && traceObject && traceObject.GetComponent<room>() && !traceObject.GetComponent<room>().locked && traceObject != emptyRoom) 
		{

			FindObjectOfType<SoundManager>().PlayMoveSound();

			FindObjectOfType<AnimationManager>().RotateObject (traceObject);
			return;
		}
		else if (Input.GetButtonDown("Fire2") || Input.GetButtonDown("Fire3")) 
		{
			if(traceObject && traceObject.GetComponent<room>() && !traceObject.GetComponent<room>().locked && traceObject != emptyRoom)
			{
				// The hero rides along only if it stands within 0.5 units of the clicked room's
				// centre.
				bool heroCheck = Vector3.Distance(hero.position, traceObject.position) < 0.5f;
				MoveRoomToEmptySpace(hit.transform,heroCheck);
				return;
			}
		}

		if (traceObject && traceObject.GetComponent<room>()) {
			selection.position = traceObject.position;
		}
		else 
		{
			selection.position = new Vector2(100,100);
		}
		if (Input.GetButtonDown("Jump")) {

			SkipTurn();
			return;

		} 

		// While the exit sits in the gap, the gap's walls are turned off, and the exit's collider
		// is enabled below.
		if(exitRoom && emptyRoom && Vector2.Distance(exitRoom.position, emptyRoom.position) < 0.5f)
		{
			emptyRoom.GetComponent<room>().ToggleWallCollision(false);
		}
		else
		{
			emptyRoom.GetComponent<room>().ToggleWallCollision(true);
		}
		if(Vector2.Distance(exitRoom.position, emptyRoom.position) < 0.5f)
		{
			exitRoom.collider2D.enabled = true;
		}
		else
		{
			exitRoom.collider2D.enabled = false;
		}

		// Both distances must be under 0.5, so the hero leaves only when the exit lines up with
		// the gap.
		if(Vector2.Distance(exitRoom.position, hero.position) < 0.5f && Vector2.Distance(exitRoom.position, emptyRoom.position) < 0.5f)
		{
			floor++;
			FindObjectOfType<AdjustCamera>().StartTransition();
			ResetLevel();
			GUIManager.UpdateFloor(floor);
		}
		// Shows the hovered enemy's health and damage just to its right, otherwise parks the panel
		// at (100,100).
		if (rayTraceObject && rayTraceObject.GetComponent<enemy>()) {
			info.position = rayTraceObject.position+new Vector3(0.4f,0,0);
			info.GetComponent<info>().SetInfo(rayTraceObject.GetComponent<enemy>().baseHealth, rayTraceObject.GetComponent<enemy>().baseDamage, FindObjectOfType<GUIManager>().scale);
		}
		else
		{
			info.position = new Vector2(100,100);

		}
	}

	/// <summary>
	/// Moves the exit to (100,100) so floor 10 cannot end through it. Puts the first boss form in a
	/// locked pool room, adds two guards and one potion, and sets keysLeft to 2.
	/// </summary>
	private void BossBattleFirstStage()
	{
		exitRoom.position = new Vector2(100,100);
		var lockIndex = Random.Range(0,availableRooms.Count);
		var bos = Instantiate (bossPrefabs[0], availableRooms[lockIndex].position, Quaternion.identity) as Transform;
		bos.GetComponent<roomAlign>().currentRoom = availableRooms[lockIndex];
		bossLock = Instantiate(lockPrefab, availableRooms[lockIndex].position, Quaternion.identity ) as Transform;

		bossLock.GetComponent<locker>().LockRoom(availableRooms[lockIndex].GetComponent<room>());
		availableRooms.RemoveAt(lockIndex);
		GenerateElements (guardsPrefab, 2, false);
		GenerateElements (potionPrefab, 1, false);
		keysLeft = 2;
		FindObjectOfType<MusicManager>().BossMusic();

	}

	/// <summary>
	/// Clears the disposable objects and returns every room except the gap and the hero's room to
	/// the pool. It then marks the room under the hero again before spawning the second boss form,
	/// two scaled potions and one of each buff guard.
	/// </summary>
	public void BossBattleSecondStage()
	{
		var objects = FindObjectsOfType<dispose>();
		foreach(var obj in objects)
		{
			Destroy(obj.gameObject);
		}

		foreach(var room in Rooms)
		{
			if(emptyRoom != room && !availableRooms.Contains(room) && room != currentHeroRoom)
				availableRooms.Add(room);
		}	
		RaycastHit hit;
		Physics.Raycast(hero.transform.position+new Vector3(0,0,1),new Vector3(0,0,-1), out hit);

		if (availableRooms.Contains(hit.transform)) 
		{
			availableRooms.Remove(hit.transform);
			currentHeroRoom = hit.transform;
		}

		GenerateElements (bossPrefabs[1], 1, false);
		// FindObjectOfType needs a boss instance in the scene, which the spawn above provides.
		FindObjectOfType<boss>().GetComponent<AudioSource>().Play();
		GenerateElements (potionPrefab, 2, true);
		foreach(var buffGuard in buffGuardsPrefabs)
		{
			GenerateElements (buffGuard, 1, true);
		}
	}

	/// <summary>
	/// Same reset as the second stage, then the third boss form, two potions and ten boss traps.
	/// This needs at least 13 free rooms.
	/// </summary>
	public void BossBattleThirdStage()
	{
		var objects = FindObjectsOfType<dispose>();
		foreach(var obj in objects)
		{
			Destroy(obj.gameObject);
		}
		
		foreach(var room in Rooms)
		{
			if(emptyRoom != room && !availableRooms.Contains(room)  && room != currentHeroRoom)
				availableRooms.Add(room);
		}
		RaycastHit hit;
		Physics.Raycast(hero.transform.position+new Vector3(0,0,1),new Vector3(0,0,-1), out hit);
		
		if (availableRooms.Contains(hit.transform)) 
		{
			availableRooms.Remove(hit.transform);
			currentHeroRoom = hit.transform;
		}
		
		GenerateElements (bossPrefabs[2], 1, false);
		FindObjectOfType<boss>().GetComponent<AudioSource>().Play();
		GenerateElements (potionPrefab, 2, true);
		GenerateElements (bossTrapPrefab, 10, true);
	}

	/// <summary>
	/// Makes the hero act at once and charges the enemy counter a full hero cycle; nextHeroMove
	/// itself is left unchanged.
	/// </summary>
	public void SkipTurn () {

		hero.GetComponent<hero>().PerformNextHeroAction();
		nextEnemyMove-=maxNextHeroMove;
		GUIManager.UpdateMoves(nextHeroMove);
	}

	public void TriggerWin()
	{
		// Invoke calls GameWin by name after half a second.
		Invoke("GameWin", 0.5f);
	}

	void GameWin()
	{

		FindObjectOfType<MusicManager>().audioS.clip = FindObjectOfType<MusicManager>().mainMenuMusic;
		FindObjectOfType<MusicManager>().audioS.loop = true;
		FindObjectOfType<MusicManager>().audioS.Play();
		GameEventManager.TriggerGameWin();
	}

	/// <summary>
	/// Writes to the prefab, not to a live hero, so the values apply when GenerateRooms
	/// instantiates it. For level 2: 16 XP to the next level, 14 + healthUp health (truncated to
	/// int), 1 + damageUp damage, 15 money and 1 key.
	/// </summary>
	public void SetHeroStats(int lvl)
	{
		heroPrefab.GetComponent<hero>().Level = lvl;
		heroPrefab.GetComponent<hero>().nextLevelXP = 8 * lvl;
		heroPrefab.GetComponent<hero>().maxHealth = 14 + (int)(heroPrefab.GetComponent<hero>().healthUp * (lvl - 1));
		heroPrefab.GetComponent<hero>().baseHealth = 14 + (int)(heroPrefab.GetComponent<hero>().healthUp * (lvl - 1));
		heroPrefab.GetComponent<hero>().baseDamage = 1 + (int)(heroPrefab.GetComponent<hero>().damageUp * (lvl - 1));
		heroPrefab.GetComponent<hero>().money = 15 * (lvl-1);
		heroPrefab.GetComponent<hero>().keys = lvl / 2;
	}

	/// <summary>
	/// The order matters: stats go onto the prefab before GenerateRooms creates the hero, and the
	/// grid exists before ResetLevel uses it.
	/// </summary>
	private void GameStart()
	{
		enabled = true;
		floor = startFloor;
		SetHeroStats(floor);
		chestBonus = 0;
		maxNextHeroMove = 2;
		GUIManager.UpdateFloor(floor);
		GenerateRooms();
		ResetLevel();
	}

	/// <summary>
	/// Only floor and enabled are reset here; the grid and helper objects stay for the next
	/// GameStart.
	/// </summary>
	private void GameOver()
	{
		if(hero && hero.gameObject)
		{
			Destroy(hero.gameObject);
		}
		floor = startFloor;
		enabled = false;
	}

	private void GamePause()
	{
		enabled = false;
	}
	
	private void ContinueGame()
	{
		enabled = true;
	}
}
