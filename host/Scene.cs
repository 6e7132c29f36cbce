// Stands in for Unity loading the game's scene: the objects, their inspector values and the prefabs, built in code.
using UnityEngine;

/// <summary>
/// Builds in code the scene objects and the inactive prefabs that the game scripts expect.
/// Engine.Load calls Build and only sends Awake after it returns, so every inspector value set here
/// is in place before any Awake runs.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Camera positions for each screen, in the order the CamerManager below assigns them:
	/// gameplay, main menu, pause, game over, options, win, how-to, credits. Game.Busy treats the
	/// camera as settled only on one of these.
	/// </summary>
	public static readonly Vector3[] Anchors = { new Vector3(0, 0, -10), new Vector3(-30, 1, -10), new Vector3(0, -29.5f, -10), new Vector3(0, 30, -10),
		new Vector3(30, 0, -10), new Vector3(30, 30, -10), new Vector3(-30, 30.3f, -10), new Vector3(30, -29.5f, -10) };

	static GameObject Obj(string name, float x, float y, float z = 0, Transform parent = null)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		g.transform.parent = parent;
		return g;
	}

	static GameObject Pre(string name, Transform parent = null, float x = 0, float y = 0)
	{
		// Prefabs are created inactive and marked as assets, so the engine sends their behaviours
		// no messages. The x and y values are local to the parent.
		GameObject g = Engine.Prefab(name, parent);
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	static SpriteRenderer Spr(GameObject g, string sprite, int order, bool on = true)
	{
		SpriteRenderer r = g.AddComponent<SpriteRenderer>();
		r.sprite = new Sprite(sprite);
		r.sortingOrder = order;
		r.enabled = on;
		return r;
	}

	static BoxCollider2D Box(GameObject g, float w, float h, int layer)
	{
		g.layer = layer;
		BoxCollider2D b = g.AddComponent<BoxCollider2D>();
		b.size = new Vector2(w, h);
		return b;
	}

	static AudioSource Snd(GameObject g, string clip, float length)
	{
		AudioSource a = g.AddComponent<AudioSource>();
		a.clip = new AudioClip(clip, length);
		return a;
	}

	/// <summary>
	/// Common base for board objects. A target also gets an InteractiveObject and a 0.8 box on
	/// layer 8, which the hero's path raycast (mask 1, layer 0 only) passes through, so only walls
	/// and frame bars block movement.
	/// </summary>
	static GameObject Item(string name, bool target, int order = 2)
	{
		GameObject g = Pre(name);
		g.AddComponent<roomAlign>();
		g.AddComponent<dispose>();
		Spr(g, name, order);
		if (target)
		{
			g.AddComponent<InteractiveObject>();
			Box(g, 0.8f, 0.8f, 8);
		}
		return g;
	}

	static GameObject Foe(string name, int health, int damage, int gold, int exp, int keyChance, bool corpse = true)
	{
		GameObject g = Item(name, true, 3);
		g.AddComponent<Animator>();
		g.AddComponent<scaler>();
		Snd(g, name + "Sound", 0.5f);
		enemy e = g.AddComponent<enemy>();
		e.baseHealth = health;
		e.baseDamage = damage;
		e.rewardGold = gold;
		e.rewardExp = exp;
		e.keyDropChance = keyChance;
		// A foe built with corpse set to false keeps no corpse sprite.
		e.corpse = corpse ? new Sprite(name + "Corpse") : null;
		return g;
	}

	static Transform Boss(int stage, int health, int damage)
	{
		// Bosses give 30 gold per stage (60 at stage 2), 20 experience and no key chance.
		GameObject g = Foe("boss" + stage, health, damage, 30 * stage, 20, 0);
		g.AddComponent<boss>().stage = stage;
		return g.transform;
	}

	static Transform Buff(string name, string effectName)
	{
		GameObject g = Foe(name, 15, 3, 10, 10, 0);
		g.AddComponent<buffMonster>().effectName = effectName;
		return g.transform;
	}

	static Transform Chest(string name, int min, int max, int upgrade, int key, bool paid)
	{
		GameObject g = Item(name, true);
		Snd(g, "chestOpen", 0.5f);
		g.AddComponent<scaler>();
		chest c = g.AddComponent<chest>();
		c.minGoldReward = min;
		c.maxGoldReward = max;
		c.upgradeDropChance = upgrade;
		c.keyDropChance = key;
		c.opened = new Sprite(name + "Open");
		if (paid)
		{
			g.AddComponent<keyItem>();
		}
		return g.transform;
	}

	static Transform Trap(string name, int damage)
	{
		// The dart prefab is built first so that the trap can reference it as its projectile.
		GameObject d = Pre(name + "Dart");
		Spr(d, "dart", 6);
		d.AddComponent<dispose>();
		dart dt = d.AddComponent<dart>();
		dt.speed = 6;
		dt.damage = damage;
		GameObject g = Item(name, false, 1);
		g.AddComponent<Animator>();
		g.AddComponent<scaler>();
		Snd(g, "trapShot", 0.4f);
		g.AddComponent<singleTrap>().projectilePrefab = d.transform;
		return g.transform;
	}

	static GameObject Upgrade(string name, int cost)
	{
		GameObject g = Item(name, true);
		g.AddComponent<paidItem>().Cost = cost;
		// The price tag becomes child 0 of the upgrade, which the deco assignments below read back
		// with GetChild(0).
		Spr(Pre(name + "Price", g.transform, 0, -0.3f), "price" + cost, 3);
		return g;
	}

	static T Off<T>(T e, effect.ImpactTime time) where T : effect
	{
		// Effects on the hero prefab start disabled, with the moment they act already set.
		e.impactType = time;
		e.enabled = false;
		return e;
	}

	public static void Build()
	{
		// The camera starts exactly on the main menu anchor, Anchors[1].
		GameObject cam = Obj("Main Camera", -30, 1, -10);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<AdjustCamera>().transitionSpeed = 20;

		GameObject gm = Obj("GUIManager", 0, 0);
		GUIManager gui = gm.AddComponent<GUIManager>();
		gui.KeyReleased = true;
		gui.blinkTime = 0.25f;
		gui.blinkScaling = 1.5f;
		gui.guiFont = new Font("pixelFont");
		Transform[] icons = new Transform[5];
		// Screen positions of the five stat icons as x, y pairs, in the same order as names.
		float[] at = { -3.9f, -4.5f, -2.1f, -4.5f, 1.4f, -4.5f, 2.95f, -4.5f, 2f, 4.45f };
		string[] names = { "healthIcon", "damageIcon", "coinsIcon", "keysIcon", "levelIcon" };
		for (int i = 0; i < 5; i++)
		{
			GameObject icon = Obj(names[i], at[2 * i], at[2 * i + 1], 0, gm.transform);
			Spr(icon, names[i], 5);
			icons[i] = icon.transform;
		}
		gui.healthP = icons[0];
		gui.damageP = icons[1];
		gui.coinsP = icons[2];
		gui.keysP = icons[3];
		gui.levelP = icons[4];

		GameObject back = Pre("background");
		Spr(back, "backgroundTile", -10);
		CamerManager cm = Obj("CamerManager", 0, 0).AddComponent<CamerManager>();
		Transform[] anchors = new Transform[8];
		for (int i = 0; i < 8; i++)
		{
			anchors[i] = Obj("anchor" + i, Anchors[i].x, Anchors[i].y, Anchors[i].z).transform;
		}
		cm.gameplayAnchor = anchors[0];
		cm.mainMenuAnchor = anchors[1];
		cm.pauseMenuAnchor = anchors[2];
		cm.gameOverAnchor = anchors[3];
		cm.optionsAnchor = anchors[4];
		cm.gameWinAnchor = anchors[5];
		cm.howToAnchor = anchors[6];
		cm.creditsAnchor = anchors[7];
		cm.back = back.transform;

		GameObject mu = Obj("MusicManager", 0, 0);
		MusicManager music = mu.AddComponent<MusicManager>();
		music.Music = new AudioClip[] { new AudioClip("templeTheme1", 95), new AudioClip("templeTheme2", 110), new AudioClip("templeTheme3", 80) };
		music.gameOverMusic = new AudioClip("gameOver", 8);
		music.bossMusic = new AudioClip("bossTheme", 70);
		music.mainMenuMusic = new AudioClip("menuTheme", 45);
		music.audioS = Snd(mu, "menuTheme", 45);
		Obj("OptionsManager", 0, 0).AddComponent<OptionsManager>();
		GameObject so = Obj("SoundManager", 0, 0);
		Snd(so, "roomMove", 0.3f);
		so.AddComponent<soundVolume>();
		so.AddComponent<SoundManager>();
		Obj("AnimationManager", 0, 0).AddComponent<AnimationManager>();

		GameObject bl = Obj("titleBlink", -33.2f, 5.2f);
		Spr(bl, "blink", 5, false);
		bl.AddComponent<blink>();
		mainMenu mm = Obj("mainMenu", -30, 1).AddComponent<mainMenu>();
		mm.blink = bl.transform;
		mm.loc1 = Obj("blinkSpot1", -33.2f, 5.2f).transform;
		mm.loc2 = Obj("blinkSpot2", -26.8f, 5.2f).transform;
		mm.delay = 3;

		GameObject frame = Obj("border", 0, 0);
		frame.AddComponent<border>();
		Spr(frame, "boardFrame", -1);
		// Each frame bar takes four numbers: x, y, width and height. The bars at ±4.1 sit on layer
		// 0 and enclose the 8 by 8 board, whose cells span -4 to 4, so the hero's wall raycast
		// hits them.
		float[] fr = { 0, 4.1f, 9, 0.2f, 4.1f, 0, 0.2f, 9, 0, -4.1f, 9, 0.2f, -4.1f, 0, 0.2f, 9 };
		for (int i = 0; i < 16; i += 4)
		{
			Box(Obj("frame" + i / 4, fr[i], fr[i + 1], 0, frame.transform), fr[i + 2], fr[i + 3], 0);
		}

		GameObject rp = Pre("room");
		Spr(rp, "roomFloor", 0);
		// The hero's downward Physics.Raycast hits this 3D box, not the 2D wall colliders, to find
		// which room it stands on.
		rp.AddComponent<BoxCollider>().size = new Vector3(1, 1, 0.2f);
		room rm = rp.AddComponent<room>();
		rm.walls = new Transform[4];
		// Wall offsets as x, y pairs for top, right, bottom and left. Even walls lie flat (1 by
		// 0.1) and odd ones stand upright (0.1 by 1).
		float[] wp = { 0, 0.5f, 0.5f, 0, 0, -0.5f, -0.5f, 0 };
		for (int i = 0; i < 4; i++)
		{
			GameObject w = Pre("wall" + i, rp.transform, wp[2 * i], wp[2 * i + 1]);
			Spr(w, "wall", 1);
			Box(w, i % 2 == 0 ? 1 : 0.1f, i % 2 == 0 ? 0.1f : 1, 0);
			rm.walls[i] = w.transform;
		}

		GameObject mw = Pre("magicWall");
		Spr(mw, "magicWall", 6, false);
		mw.transform.localScale = new Vector3(0.1f, 0.1f, 1);
		mw.AddComponent<MagicWall>().SpreadTime = 0.5f;
		GameObject hp = Pre("hero");
		Spr(hp, "hero", 4);
		Snd(hp, "magicBlast", 1);
		hp.AddComponent<effectsManager>();
		hp.AddComponent<hero>();
		// The hero prefab carries every effect it can gain. buffMonster looks them up by type
		// name, so the effectName strings given to the altar and buff guards must match these
		// class names.
		Off(hp.AddComponent<evadeBuff>(), effect.ImpactTime.IT_Combat).evadeChance = 15;
		criticalHitBuff cb = Off(hp.AddComponent<criticalHitBuff>(), effect.ImpactTime.IT_Combat);
		cb.critChance = 15;
		cb.damageModificator = 2;
		massDamage md = Off(hp.AddComponent<massDamage>(), effect.ImpactTime.IT_Step);
		md.damage = 1;
		md.graphicEffect = mw.transform;
		Off(hp.AddComponent<bonusChest>(), effect.ImpactTime.IT_Level);

		GameObject de = Pre("damageEffect");
		Spr(de, "damageFlash", 7, false);
		de.AddComponent<Animator>().enabled = false;
		de.AddComponent<damageEffect>().fadeTime = 0.3f;
		de.AddComponent<dispose>();

		GameObject po = Item("potion", true);
		Snd(po, "drink", 0.5f);
		po.AddComponent<scaler>();
		po.AddComponent<potion>();
		// The plain chest gives 1 to 4 gold, with upgrade chance 5 and key chance 25. The good
		// chest gives 5 to 12 gold, upgrade chance 40 and no key, and it carries a keyItem, which
		// the map prints as K.
		Transform ch = Chest("chest", 1, 4, 5, 25, false), gc = Chest("goodChest", 5, 12, 40, 0, true);
		GameObject lv = Item("lever", true);
		Snd(lv, "leverPull", 0.4f);
		lv.AddComponent<lever>().inactiveSprite = new Sprite("leverDown");
		GameObject lk = Pre("lock");
		Spr(lk, "lock", 5);
		lk.AddComponent<locker>();
		lk.AddComponent<dispose>();
		GameObject pl = Item("plate", false, 1);
		// The plate's sprite starts hidden, which the map prints as "_".
		pl.GetComponent<SpriteRenderer>().enabled = false;
		pl.AddComponent<plate>().pressed = new Sprite("platePressed");
		GameObject uh = Upgrade("healthUpgrade", 10);
		uh.AddComponent<upgradeHealth>().deco = uh.transform.GetChild(0);
		GameObject ud = Upgrade("damageUpgrade", 15);
		ud.AddComponent<upgradeDamage>().deco = ud.transform.GetChild(0);
		GameObject ex = Pre("exit");
		Spr(ex, "exitStairs", 1);
		Box(ex, 0.8f, 0.8f, 8);
		ex.AddComponent<exitRoom>();
		GameObject mk = Pre("marker");
		Spr(mk, "exitMarker", 6);
		GameObject se = Pre("selection");
		Spr(se, "selection", 6);
		GameObject inf = Pre("info");
		Spr(inf, "infoPanel", 8);
		info ic = inf.AddComponent<info>();
		ic.healthPoint = Pre("healthPoint", inf.transform, 0.15f, 0.15f).transform;
		ic.damagePoint = Pre("damagePoint", inf.transform, 0.15f, -0.15f).transform;
		// The blood chest keeps no corpse and strikes for 2 through deathStrike. The altar's
		// effect is the bonus chest.
		GameObject blood = Foe("bloodChest", 6, 2, 15, 6, 50, false);
		blood.AddComponent<deathStrike>().damage = 2;
		GameObject altar = Foe("altar", 3, 1, 0, 4, 0);
		altar.AddComponent<buffMonster>().effectName = "bonusChest";
		GameObject guards = Foe("guard", 15, 3, 10, 10, 0);
		guards.AddComponent<guard>();

		RoomHandler rh = Obj("RoomHandler", 0, 0).AddComponent<RoomHandler>();
		// A levelSize of 8 matches the 0 to 7 cells used by Game and by the hero's grid.
		rh.levelSize = 8;
		rh.startFloor = 1;
		rh.floor = 1;
		rh.roomPrefab = rp.transform;
		rh.heroPrefab = hp.transform;
		rh.damageEffectPrefab = de.transform;
		// The order of this array sets the enemy tiers 1 to 5 printed on the map, from bat at 1 to
		// demon at 5.
		rh.enemyPrefabs = new Transform[] { Foe("bat", 2, 1, 1, 2, 5).transform, Foe("skeleton", 4, 2, 2, 4, 8).transform,
			Foe("mummy", 7, 3, 3, 6, 10).transform, Foe("golem", 10, 4, 4, 9, 12).transform, Foe("demon", 14, 5, 5, 12, 15).transform };
		rh.chestPrefab = ch;
		rh.goodChestPrefab = gc;
		rh.monsterChestPrefab = Foe("monsterChest", 8, 3, 12, 8, 30).transform;
		rh.bloodChestPrefab = blood.transform;
		rh.exitPrefab = ex.transform;
		rh.potionPrefab = po.transform;
		rh.markerPrefab = mk.transform;
		rh.lockPrefab = lk.transform;
		// Lock rewards reuse the chest, good chest and potion prefabs.
		rh.lockRewards = new Transform[] { ch, gc, po.transform };
		rh.leverPrefab = lv.transform;
		rh.platePrefab = pl.transform;
		rh.selectPrefab = se.transform;
		rh.trapPrefab = Trap("trap", 2);
		rh.infoPrefab = inf.transform;
		rh.altarPrefab = altar.transform;
		rh.healthUpgradePrefab = uh.transform;
		rh.damageUpgradePrefab = ud.transform;
		// Stages 1 to 3 match boss.NextStage, where stage 3 triggers the win.
		rh.bossPrefabs = new Transform[] { Boss(1, 30, 4), Boss(2, 40, 5), Boss(3, 50, 4) };
		rh.bossTrapPrefab = Trap("bossTrap", 2);
		rh.guardsPrefab = guards.transform;
		rh.buffGuardsPrefabs = new Transform[] { Buff("evadeGuard", "evadeBuff"), Buff("critGuard", "criticalHitBuff"), Buff("mageGuard", "massDamage") };
	}
}
