/*
 * Boss tests kill buff guards, the altar, guards and the three boss stages through Play.Kill, and
 * check the effects put on the hero, the chest bonus and the spawns and unlocks that follow each
 * kill. Effects gathered on one floor last until the next floor begins, and the chest bonus is
 * spent there. The boss floor opens its locked room only after both guards die; the stages then
 * follow one another, and killing the third returns the game to its menus.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests
{
	static Transform Foe(Game g, int stage)
	{
		// Stage numbers tell the bosses apart; First throws if no live boss has the stage asked
		// for.
		return Object.FindObjectsOfType<boss>().First(b => b.stage == stage).transform;
	}

	[Fact]
	public void KillsGrantEffectsThatWork()
	{
		Game g = Play.Plain();
		foreach (Transform prefab in g.Handler.buffGuardsPrefabs.Append(g.Handler.altarPrefab))
		{
			Play.Kill(g, Play.Put(g, prefab, 5, 5));
		}
		effectsManager effects = g.Hero.GetComponent<effectsManager>();
		// The effects are listed in the order they were granted: each buff guard in prefab order,
		// then the altar.
		Assert.Equal(new[] { "evadeBuff", "criticalHitBuff", "massDamage", "bonusChest" }, effects.activeEffects.Select(e => e.GetType().Name));
		// The bonus chest effect brings the chest count to 5.
		Assert.Equal(5, g.Handler.chestCount);
		// Both chances are set to 101, and the asserts below expect evasion and critical hits on
		// every blow.
		g.Hero.GetComponent<evadeBuff>().evadeChance = 101;
		g.Hero.GetComponent<criticalHitBuff>().critChance = 101;
		g.Hero.baseHealth = 10;
		g.Hero.baseDamage = 2;
		Transform strong = Play.Put(g, g.Handler.enemyPrefabs[4], 1, 0), other = Play.Put(g, g.Handler.enemyPrefabs[4], 3, 3);
		strong.GetComponent<enemy>().baseHealth = 9;
		g.Run("key space");
		Assert.Equal(10, g.Hero.baseHealth);
		// The strong foe drops from 9 to -3, a loss of 12 from a hero whose base damage is 2,
		// while the hero keeps all 10 health.
		Assert.Equal(-3, strong.GetComponent<enemy>().baseHealth);
		// other is never fought, so its health of 13 can only come from an effect acting beyond
		// the fight.
		Assert.Equal(13, other.GetComponent<enemy>().baseHealth);
	}

	[Fact]
	public void NextFloorGetsTheChestBonusThenEffectsAreRemoved()
	{
		Game g = Play.Plain();
		Play.Kill(g, Play.Put(g, g.Handler.altarPrefab, 5, 5));
		Play.Kill(g, Play.Put(g, g.Handler.buffGuardsPrefabs[0], 5, 5));
		Play.NextFloor(g);
		Assert.Equal(2, g.Handler.floor);
		// The bonus is paid out as chests without a key, 5 in all on floor two.
		Assert.Equal(5, Object.FindObjectsOfType<chest>().Count(c => !c.GetComponent<keyItem>()));
		Assert.Empty(g.Hero.GetComponent<effectsManager>().activeEffects);
		Assert.False(g.Hero.GetComponent<evadeBuff>().enabled);
		Assert.Equal(3, g.Handler.chestCount);
		// Once the floor has begun, the effects are removed and disabled and the counts go back to
		// 3 chests and no bonus.
		Assert.Equal(0, g.Handler.chestBonus);
	}

	[Fact]
	public void BossFloorRunsItsStagesInOrder()
	{
		Game g = Play.Boss();
		Assert.Contains("Boss level", g.Run("gui"));
		Assert.Equal(Object.FindObjectOfType<MusicManager>().bossMusic, Object.FindObjectOfType<MusicManager>().audioS.clip);
		Transform boss = Foe(g, 1);
		// The first-stage boss starts with its room locked.
		Assert.True(boss.GetComponent<roomAlign>().currentRoom.GetComponent<room>().locked);
		guard[] guards = Object.FindObjectsOfType<guard>();
		Assert.Equal(2, guards.Length);
		Play.Kill(g, guards[0]);
		// The lock on the boss holds while any guard lives; only the second kill lifts it and
		// unlocks the room.
		Assert.True(g.Handler.bossLock);
		Play.Kill(g, guards[1]);
		Assert.False(g.Handler.bossLock);
		Assert.False(boss.GetComponent<roomAlign>().currentRoom.GetComponent<room>().locked);
		Play.Kill(g, boss);
		Assert.True(boss == null);
		// The first stage leaves 3 buff monsters and 2 potions behind; the second leaves 10 trap
		// objects named bossTrap and one boss of stage 3.
		Assert.Equal(3, Object.FindObjectsOfType<buffMonster>().Length);
		Assert.Equal(2, Object.FindObjectsOfType<potion>().Length);
		Play.Kill(g, Foe(g, 2));
		Assert.Equal(10, Object.FindObjectsOfType<roomAlign>().Count(a => a.name.StartsWith("bossTrap")));
		Assert.Single(Object.FindObjectsOfType<boss>(), b => b.stage == 3);
	}

	[Fact]
	public void KillingTheLastBossWinsTheGame()
	{
		Game g = Play.Boss();
		Play.Kill(g, Foe(g, 1));
		Play.Kill(g, Foe(g, 2));
		Play.Kill(g, Foe(g, 3));
		// Winning moves the camera to (30,30) and brings back the main menu music, and Play Again
		// starts over at floor 1.
		Assert.Equal(new Vector3(30, 30, -10), Play.Camera(g));
		MusicManager music = Object.FindObjectOfType<MusicManager>();
		Assert.Equal(music.mainMenuMusic, music.audioS.clip);
		string gui = g.Run("gui");
		Assert.Contains("] Main Menu", gui);
		Assert.Contains("] Play Again", gui);
		g.Run("press Play Again");
		Assert.Equal(1, g.Handler.floor);
		Assert.Equal(new Vector3(0, 0, -10), Play.Camera(g));
		Assert.Contains("Floor: 1", g.Run("gui"));
	}
}
