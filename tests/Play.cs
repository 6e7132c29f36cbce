using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Test helpers: the host's scene, with a plain board laid out for a rule.
static class Play
{
	public static Game Started(int seed = 1)
	{
		Game g = new Game(seed);
		g.Run("press Start game");
		return g;
	}

	public static Vector3 At(int c, int r)
	{
		// Column and row run 0 to 7 on a grid centred on the origin: (0,0) maps to (-3.5,-3.5) and
		// (7,7) to (3.5,3.5).
		return new Vector3(-3.5f + c, -3.5f + r, 0);
	}

	public static Transform Room(Game g, int c, int r)
	{
		// First throws if no room lies within 0.1 of the cell.
		return g.Handler.Rooms.First(t => Vector2.Distance(t.position, At(c, r)) < 0.1f);
	}

	// Nothing on the board, every passage open, the empty slot at (7,7), the exit hidden at (0,7), the hero at (c,r).
	public static Game Plain(int c = 0, int r = 0)
	{
		Game g = Started();
		foreach (dispose d in Object.FindObjectsOfType<dispose>())
		{
			Object.Destroy(d.gameObject);
		}
		g.Handler.enemies.Clear();
		foreach (Transform t in g.Handler.Rooms)
		{
			t.GetComponent<room>().MakeRoomEmpty(false);
			t.GetComponent<room>().ToggleWallCollision(false);
		}
		g.Handler.emptyRoom = Room(g, 7, 7);
		g.Handler.emptyRoom.GetComponent<room>().MakeRoomEmpty(true);
		Object.FindObjectOfType<exitRoom>().transform.position = At(0, 7);
		g.Hero.transform.position = At(c, r);
		g.Handler.currentHeroRoom = Room(g, c, r);
		// Only rooms other than the empty slot and the hero's room stay available. Put removes
		// each room it fills.
		g.Handler.availableRooms = g.Handler.Rooms.Where(t => t != g.Handler.emptyRoom && t != g.Handler.currentHeroRoom).ToList();
		// Object.Destroy only takes effect at the end of the frame, so waiting lets the removed
		// pieces vanish before a test begins.
		g.Run("wait 0.1");
		return g;
	}

	public static Transform Put(Game g, Transform prefab, int c, int r)
	{
		Transform t = (Transform)Object.Instantiate(prefab, At(c, r), Quaternion.identity);
		t.GetComponent<roomAlign>().SetRootRoom(Room(g, c, r));
		g.Handler.availableRooms.Remove(Room(g, c, r));
		if (t.GetComponent<enemy>())
		{
			g.Handler.enemies.Add(t.GetComponent<enemy>());
		}
		return t;
	}

	public static void Wall(Game g, int c, int r, int side, bool up)
	{
		Room(g, c, r).GetComponent<room>().walls[side].collider2D.enabled = up;
	}

	public static bool Near(Vector3 a, Vector3 b)
	{
		return Vector2.Distance(a, b) < 0.1f;
	}

	public static Vector3 Camera(Game g)
	{
		return UnityEngine.Camera.main.transform.position;
	}

	public static Game Boss()
	{
		Game g = new Game(3);
		g.Handler.startFloor = 10;
		GameEventManager.TriggerGameStart();
		g.Run("wait 0.1");
		return g;
	}

	// The hero stands on the revealed exit: the floor goes up.
	public static void NextFloor(Game g)
	{
		Object.FindObjectOfType<exitRoom>().transform.position = g.Hero.transform.position = g.Handler.emptyRoom.position;
		g.Run("wait 0.1");
	}

	// What the hero does on reaching an enemy, with the strength to win.
	public static void Kill(Game g, Component foe)
	{
		g.Hero.baseHealth = g.Hero.maxHealth = 999;
		g.Hero.baseDamage = 999;
		g.Run("wait 0.1");
		foe.GetComponent<InteractiveObject>().InteractAction(g.Hero);
		g.Run("wait 0.1");
	}
}
