/*
 * Board tests drive a Game through text commands (rotate, move, hover, wait, key, press) and check
 * the result through room and hero positions from Play.At and the text the gui command returns.
 * Rotating or sliding a room counts as one move, and the "Next turn" figure counts down the moves
 * left before the hero acts. Only a neighbour of the empty slot that is not locked may slide.
 * Putting the slot over the exit opens the way down to the next floor.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BoardTests
{
	[Fact]
	public void StartGameBuildsFloorOne()
	{
		Game g = Play.Started();
		Assert.Equal(64, g.Handler.Rooms.Count);
		// Of the 64 room tiles, exactly one has its sprite renderer switched off.
		Assert.Single(g.Handler.Rooms, t => !t.GetComponent<SpriteRenderer>().enabled);
		Assert.Equal(8, g.Handler.enemies.Count(e => e.name.StartsWith("bat")));
		Assert.Equal(3, Object.FindObjectsOfType<chest>().Length);
		Assert.Equal(3, Object.FindObjectsOfType<potion>().Length);
		// Distinct merges entries that share a room, so the count of 16 is the number of different
		// rooms holding a roomAlign object, the hero's room or the empty slot.
		Transform[] taken = Object.FindObjectsOfType<roomAlign>().Select(a => a.currentRoom).Append(g.Handler.currentHeroRoom).Append(g.Handler.emptyRoom).ToArray();
		Assert.Equal(16, taken.Distinct().Count());
		Assert.True(Play.Near(g.Hero.transform.position, g.Handler.currentHeroRoom.position));
		string gui = g.Run("gui");
		Assert.Contains("Floor: 1", gui);
		Assert.Contains("Next turn: 2", gui);
		// In the gui text a record's rectangle is closed by "]", so this matches a label that
		// starts with the hero's health, 14 of 14.
		Assert.Contains("] 14/14", gui);
	}

	[Fact]
	public void RotateTurnsTheRoomWithItsWallsAndCountsAMove()
	{
		Game g = Play.Plain();
		room r = Play.Room(g, 3, 3).GetComponent<room>();
		r.ResetRoom();
		// The SoundManager's clip is made 60 seconds long so it is still playing when isPlaying is
		// checked after the command.
		Object.FindObjectOfType<SoundManager>().GetComponent<AudioSource>().clip.length = 60;
		g.Run("rotate 3 3");
		// After the turn, the room's first wall is expected half a unit to the right of column 2's
		// centre, and its collider stays on.
		Assert.True(Play.Near(r.walls[0].position, Play.At(2, 3) + new Vector3(0.5f, 0, 0)));
		Assert.True(r.walls[0].collider2D.enabled);
		Assert.True(Object.FindObjectOfType<SoundManager>().GetComponent<AudioSource>().isPlaying);
		Assert.Contains("Next turn: 1", g.Run("gui"));
	}

	[Fact]
	public void SlideMovesARoomIntoTheSlotWithTheHeroInside()
	{
		// The game built with (6,7) has the hero in room (6,7) and the empty slot at (7,7), so
		// "move 6 7" slides that room right into the slot.
		Game g = Play.Plain(6, 7);
		Transform r = Play.Room(g, 6, 7);
		g.Run("move 6 7");
		Assert.True(Play.Near(r.position, Play.At(7, 7)));
		Assert.True(Play.Near(g.Handler.emptyRoom.position, Play.At(6, 7)));
		Assert.True(Play.Near(g.Hero.transform.position, Play.At(7, 7)));
		// The hero ends at (7,7), the room's new place, with no parent transform left once the
		// slide is over.
		Assert.Null(g.Hero.transform.parent);
		Assert.Equal(r, g.Handler.currentHeroRoom);
		Assert.Contains("Next turn: 1", g.Run("gui"));
	}

	[Fact]
	public void OnlyAnUnlockedNeighbourOfTheSlotMoves()
	{
		Game g = Play.Plain();
		Transform far = Play.Room(g, 3, 3), near = Play.Room(g, 7, 6);
		near.GetComponent<room>().locked = true;
		// Room (3,3) is no neighbour of the slot and (7,6) is locked, so neither slides; rotating
		// the locked room and rotating the empty slot at (7,7) are refused as well.
		g.Run("move 3 3");
		g.Run("move 7 6");
		g.Run("rotate 7 6");
		g.Run("rotate 7 7");
		Assert.True(Play.Near(far.position, Play.At(3, 3)) && Play.Near(near.position, Play.At(7, 6)));
		Assert.Equal(Quaternion.identity, near.rotation);
		Assert.Equal(Quaternion.identity, g.Handler.emptyRoom.rotation);
		// None of the four commands counted as a move, so the counter is still 2.
		Assert.Contains("Next turn: 2", g.Run("gui"));
	}

	[Fact]
	public void HeroActsEveryTwoMovesOrWhenAsked()
	{
		Game g = Play.Plain();
		// The potion at (6,0) gives the hero, who starts at (0,0), a target to walk toward along
		// row 0.
		Play.Put(g, g.Handler.potionPrefab, 6, 0);
		g.Run("rotate 3 3");
		Assert.True(Play.Near(g.Hero.transform.position, Play.At(0, 0)));
		g.Run("rotate 3 3");
		// The hero steps on the second move, one tile per action, and the counter goes back to 2.
		Assert.True(Play.Near(g.Hero.transform.position, Play.At(1, 0)));
		Assert.Contains("Next turn: 2", g.Run("gui"));
		g.Run("rotate 3 3");
		g.Run("key space");
		// After one more move, the space key makes the hero act at once, which resets the counter
		// to 2; the "Next turn" button does the same.
		Assert.True(Play.Near(g.Hero.transform.position, Play.At(2, 0)));
		Assert.Contains("Next turn: 2", g.Run("gui"));
		g.Run("press Next turn");
		Assert.True(Play.Near(g.Hero.transform.position, Play.At(3, 0)));
	}

	[Fact]
	public void SelectionAndInfoFollowTheMouse()
	{
		Game g = Play.Plain();
		Play.Put(g, g.Handler.enemyPrefabs[1], 4, 4);
		g.Run("hover 4 4");
		Assert.True(Play.Near(g.Handler.selection.position, Play.At(4, 4)));
		Assert.True(Play.Near(g.Handler.info.position, Play.At(4, 4) + new Vector3(0.4f, 0, 0)));
		// The hovered enemy's info labels read 4 and then 2, 20 pixels apart; hovering an empty
		// room draws no 50x30 labels.
		Assert.Contains("Label [707,303 50x30] 4\nLabel [707,323 50x30] 2", g.Run("gui"));
		g.Run("hover 2 2");
		Assert.True(Play.Near(g.Handler.selection.position, Play.At(2, 2)));
		Assert.False(Play.Near(g.Handler.info.position, Play.At(2, 2) + new Vector3(0.4f, 0, 0)));
		Assert.DoesNotContain("50x30]", g.Run("gui"));
	}

	[Fact]
	public void SlotOverTheExitRevealsItAndTheHeroGoesDown()
	{
		Game g = Play.Plain(5, 7);
		// old is a potion from floor one; it must be gone once the hero goes down.
		Transform exit = Object.FindObjectOfType<exitRoom>().transform, old = Play.Put(g, g.Handler.potionPrefab, 0, 0);
		exit.position = Play.At(6, 7);
		// The short wait lets the marker catch up with the exit's new position.
		g.Run("wait 0.1");
		Assert.True(Play.Near(g.Handler.marker.position, exit.position));
		// Sliding room (6,7) into the slot at (7,7) leaves the slot at (6,7), over the exit, which
		// turns the exit's collider on and every wall collider of the empty room off.
		g.Run("move 6 7");
		Assert.True(exit.collider2D.enabled);
		Assert.All(g.Handler.emptyRoom.GetComponent<room>().walls, w => Assert.False(w.collider2D.enabled));
		g.Run("key space");
		Assert.Equal(2, g.Handler.floor);
		Assert.True(old == null);
		Assert.Equal(new Vector3(0, 0, -10), Play.Camera(g));
		Assert.Contains("Floor: 2", g.Run("gui"));
		// Each enemy counts the 1-based index of the first prefab whose name starts its own, so
		// the sum of 16 weighs the second floor's enemies by prefab rank.
		Assert.Equal(16, g.Handler.enemies.Sum(e => System.Array.FindIndex(g.Handler.enemyPrefabs, p => e.name.StartsWith(p.name)) + 1));
	}
}
