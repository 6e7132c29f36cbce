/*
 * Hero tests place prefabs next to the hero, who starts at (0,0), step him with the space key or
 * short waits, and check his path, health, money, experience and keys together with what each
 * object does when he reaches it. Fights, chests, potions, upgrades, levers, plates, dart traps,
 * the HUD and levelling are each covered with fixed stats, so the asserted numbers can be traced
 * back to the values set in the test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HeroTests
{
	static void At(Game g, int c, int r)
	{
		// The message carries the hero's actual position, so a failure shows where he ended up.
		Assert.True(Play.Near(g.Hero.transform.position, Play.At(c, r)), "hero at " + g.Hero.transform.position);
	}

	[Fact]
	public void HeroWalksRoundWallsAndWaitsWhenShutIn()
	{
		Game g = Play.Plain();
		Play.Put(g, g.Handler.potionPrefab, 3, 0);
		g.Run("key space");
		At(g, 1, 0);
		// With wall 1 of room (1,0) closed, the next step goes to (1,1) instead, round the wall.
		Play.Wall(g, 1, 0, 1, true);
		g.Run("key space");
		At(g, 1, 1);
		g = Play.Plain(7, 6);
		Play.Put(g, g.Handler.potionPrefab, 0, 0);
		// Walls 2 and 3 of the starting room (7,6) shut the hero in, and he stays put.
		Play.Wall(g, 7, 6, 2, true);
		Play.Wall(g, 7, 6, 3, true);
		g.Run("key space");
		At(g, 7, 6);
	}

	[Fact]
	public void BattleTradesBlowsUntilTheEnemyFalls()
	{
		Game g = Play.Plain();
		Transform foe = Play.Put(g, g.Handler.enemyPrefabs[1], 1, 0);
		g.Run("key space");
		At(g, 1, 0);
		// Three blows of 2 take the hero from 14 to 8; the kill then pays 2 money and 4
		// experience.
		Assert.Equal(14 - 3 * 2, g.Hero.baseHealth);
		Assert.Equal(2, g.Hero.money);
		Assert.Equal(4, g.Hero.exp);
		Assert.Empty(g.Handler.enemies);
		// The dead enemy's room becomes available again, and its body keeps no live collider and
		// shows the corpse sprite.
		Assert.Contains(Play.Room(g, 1, 0), g.Handler.availableRooms);
		Assert.False(foe.collider2D.enabled);
		Assert.Equal(foe.GetComponent<enemy>().corpse, foe.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void DeathStrikeHurtsOnEachKillWhileItStands()
	{
		Game g = Play.Plain();
		g.Hero.baseDamage = 3;
		// Setting next level XP to 100 keeps a level-up, which refills health as the levelling
		// test shows, out of these counts.
		g.Hero.nextLevelXP = 100;
		Play.Put(g, g.Handler.enemyPrefabs[0], 1, 0);
		Play.Put(g, g.Handler.bloodChestPrefab, 3, 0);
		Play.Put(g, g.Handler.enemyPrefabs[0], 5, 0);
		g.Run("key space");
		Assert.Equal(12, g.Hero.baseHealth);
		g.Run("key space");
		g.Run("key space");
		// Health goes from 14 to 12 on the first step and to 8 by the third, then stays 8 through
		// the walk that ends on (5,0).
		Assert.Equal(8, g.Hero.baseHealth);
		g.Run("key space");
		g.Run("key space");
		At(g, 5, 0);
		Assert.Equal(8, g.Hero.baseHealth);
	}

	[Fact]
	public void DeathLeadsToGameOverAndRestart()
	{
		Game g = Play.Plain();
		Play.Put(g, g.Handler.enemyPrefabs[4], 1, 0);
		g.Hero.baseHealth = 3;
		g.Run("key space");
		// Dying puts the camera at (0,30) and disables the handler; Restart returns the game to
		// its floor-one start: 14 health and 8 enemies.
		Assert.Equal(new Vector3(0, 30, -10), Play.Camera(g));
		Assert.False(g.Handler.enabled);
		g.Run("press Restart");
		Assert.Equal(GUIManager.GUIState.gameplay, g.Gui.currentState);
		Assert.Equal(1, g.Handler.floor);
		Assert.Equal(14, g.Hero.baseHealth);
		Assert.Equal(8, g.Handler.enemies.Count);
	}

	[Fact]
	public void ChestsGiveARewardAndKeyChestsWantAKey()
	{
		Game g = Play.Plain();
		Transform c = Play.Put(g, g.Handler.chestPrefab, 1, 0);
		g.Run("key space");
		hero h = g.Hero;
		// A chest gives one of four rewards, and any of them passes: money, a key, maximum health
		// of 18 or base damage of 2.
		Assert.True(h.money > 0 || h.keys == 1 || h.maxHealth == 18 || h.baseDamage == 2);
		Assert.Null(c.collider2D);
		Assert.Equal(c.GetComponent<chest>().opened, c.GetComponent<SpriteRenderer>().sprite);
		Play.Put(g, g.Handler.goodChestPrefab, 2, 0);
		h.keys = 0;
		g.Run("wait 0.1");
		g.Run("key space");
		// With no key the locked chest at (2,0) blocks the hero at (1,0); with one key he reaches
		// it and the key is spent.
		At(g, 1, 0);
		h.keys = 1;
		g.Run("wait 0.1");
		g.Run("key space");
		At(g, 2, 0);
		Assert.Equal(0, h.keys);
	}

	[Fact]
	public void PotionRestoresHealthAndIsGone()
	{
		Game g = Play.Plain();
		Transform p = Play.Put(g, g.Handler.potionPrefab, 1, 0);
		g.Hero.baseHealth = 3;
		g.Run("key space");
		// The potion restores health to the full 14, even from 3, and then loses its collider and
		// sprite renderer.
		Assert.Equal(14, g.Hero.baseHealth);
		Assert.Null(p.collider2D);
		Assert.Null(p.GetComponent<SpriteRenderer>());
	}

	[Fact]
	public void UpgradesAreBoughtOnlyWithMoreMoneyThanTheirCost()
	{
		Game g = Play.Plain();
		Transform health = Play.Put(g, g.Handler.healthUpgradePrefab, 1, 0);
		Play.Put(g, g.Handler.damageUpgradePrefab, 2, 0);
		g.Hero.money = 10;
		g.Run("wait 0.1");
		g.Run("key space");
		// With 10 money the health upgrade isn't bought and the hero doesn't step onto it, so it
		// costs 10 and exactly that much is not enough.
		At(g, 0, 0);
		g.Hero.money = 30;
		g.Run("wait 0.1");
		g.Run("key space");
		Assert.Equal(18, g.Hero.maxHealth);
		// Buying at 30 raises maximum health from 14 to 18 and leaves 20 money, and the upgrade's
		// children are gone; the damage upgrade then takes 15 of the 20.
		Assert.Equal(20, g.Hero.money);
		Assert.Equal(0, health.childCount);
		g.Run("key space");
		Assert.Equal(2, g.Hero.baseDamage);
		Assert.Equal(5, g.Hero.money);
	}

	[Fact]
	public void LeverOpensItsLockOrDoesARandomAction()
	{
		Game g = Play.Plain();
		Transform lk = (Transform)Object.Instantiate(g.Handler.lockPrefab, Play.At(4, 4), Quaternion.identity);
		lk.GetComponent<locker>().LockRoom(Play.Room(g, 4, 4).GetComponent<room>());
		Transform lv = Play.Put(g, g.Handler.leverPrefab, 1, 0), other = Play.Put(g, g.Handler.leverPrefab, 0, 1);
		lv.GetComponent<lever>().targetLock = lk.GetComponent<locker>();
		g.Run("key space");
		// The lever tied to the lock opens room (4,4), the lock is destroyed and the lever's
		// interactive part is disabled.
		Assert.False(Play.Room(g, 4, 4).GetComponent<room>().locked);
		Assert.True(lk == null);
		Assert.False(lv.GetComponent<InteractiveObject>().enabled);
		int enemies = g.Handler.enemies.Count, traps = Object.FindObjectsOfType<singleTrap>().Length;
		g.Run("key space");
		g.Run("key space");
		Assert.Equal(other.GetComponent<lever>().inactiveSprite, other.GetComponent<SpriteRenderer>().sprite);
		// A lever with no lock shows its inactive sprite and does one of three things: adds
		// enemies, adds traps or closes walls in some room other than the slot and (4,4).
		Assert.True(g.Handler.enemies.Count > enemies || Object.FindObjectsOfType<singleTrap>().Length > traps
			|| g.Handler.Rooms.Any(t => t != g.Handler.emptyRoom && !Play.Near(t.position, Play.At(4, 4)) && t.GetComponent<room>().walls.Any(w => w.collider2D.enabled)));
	}

	[Fact]
	public void PlatePressesAndTrapShootsDartsInLine()
	{
		Game g = Play.Plain();
		plate p = Play.Put(g, g.Handler.platePrefab, 1, 0).GetComponent<plate>();
		Play.Put(g, g.Handler.potionPrefab, 2, 0);
		g.Run("key space");
		Assert.True(p.GetComponent<SpriteRenderer>().enabled);
		Assert.Equal(p.pressed, p.GetComponent<SpriteRenderer>().sprite);
		// Stepping on the plate shows its pressed sprite and disables the plate.
		Assert.False(p.enabled);

		g = Play.Plain();
		Play.Wall(g, 0, 2, 0, true);
		Transform trap = Play.Put(g, g.Handler.trapPrefab, 0, 4);
		Transform bat = Play.Put(g, g.Handler.enemyPrefabs[0], 5, 4);
		g.Run("wait 1");
		// With wall 0 of room (0,2) closed the hero keeps 14 health, while the dart from the trap
		// at (0,4) kills the bat at (5,4).
		Assert.Equal(14, g.Hero.baseHealth);
		Assert.True(bat == null);
		trap = Play.Put(g, g.Handler.trapPrefab, 0, 5);
		Play.Wall(g, 0, 2, 0, false);
		g.Run("wait 1");
		// With that wall opened the dart from (0,5) costs the hero 2; the trap then loses its
		// singleTrap component and the game goes on.
		Assert.Equal(12, g.Hero.baseHealth);
		Assert.Null(trap.GetComponent<singleTrap>());
		Assert.True(g.Handler.enabled);

		g = Play.Plain();
		Play.Put(g, g.Handler.trapPrefab, 0, 6);
		for (int i = 0; i < 10; i++)
		{
			Engine.Step();
		}
		// Ten engine steps give exactly one dart; after game over and 2 seconds no dart is left
		// and the handler is off.
		Assert.Single(Object.FindObjectsOfType<dart>());
		GameEventManager.TriggerGameOver();
		g.Run("wait 2");
		Assert.Empty(Object.FindObjectsOfType<dart>());
		Assert.False(g.Handler.enabled);
	}

	[Fact]
	public void HudFollowsTheHeroAndBlinksItsIcons()
	{
		Game g = Play.Plain();
		Play.Put(g, g.Handler.enemyPrefabs[0], 1, 0);
		g.Run("key space");
		string gui = g.Run("gui");
		Assert.Contains("] 13/14", gui);
		// After the bat fight the HUD shows 13 of 14 health and 2 of 8 experience.
		Assert.Contains("] 2/8", gui);
		g.Hero.TakeDamage(1);
		// Damage shrinks the health icon to the blink scale, and it is back to 1 after half a
		// second.
		Assert.Equal(g.Gui.blinkScaling, g.Gui.healthP.localScale.x);
		g.Run("wait 0.5");
		Assert.Equal(1, g.Gui.healthP.localScale.x);
		Assert.Contains("] 12/14", g.Run("gui"));
	}

	[Fact]
	public void LevelsRiseAtNextLevelXpUpToTen()
	{
		Game g = Play.Plain();
		g.Hero.ClaimReward(0, 7, 0);
		Assert.Equal(1, g.Hero.Level);
		g.Hero.ClaimReward(0, 1, 0);
		// 7 experience keeps level 1 with 8 needed; one more gives level 2 with experience 0, 16
		// needed, health and maximum 18 and damage 2.
		Assert.Equal(new[] { 2, 0, 16, 18, 18, 2 }, new[] { g.Hero.Level, g.Hero.exp, g.Hero.nextLevelXP, g.Hero.maxHealth, g.Hero.baseHealth, g.Hero.baseDamage });
		g.Hero.ClaimReward(0, 10000, 0);
		g.Run("wait 0.1");
		// A huge reward stops at level 10, which the HUD shows as MAX.
		Assert.Equal(10, g.Hero.Level);
		Assert.Contains("] MAX", g.Run("gui"));
	}
}
