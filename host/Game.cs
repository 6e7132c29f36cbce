// Stands in for Unity playing the game's scene: builds it, runs frames at a fixed 1/60 s and turns commands into input.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// Runs one session of the built scene. Run turns a text command into input for the stub engine,
/// then steps frames until the scene looks settled, so a later "map" or "gui" command reads a
/// resting state.
/// </summary>
public class Game
{
	public bool Quit;
	public RoomHandler Handler;
	public GUIManager Gui;
	public hero Hero
	{
		get { return Object.FindObjectOfType<hero>(); }
	}

	const string Help = "commands: press TEXT | click X Y | rotate C R | move C R | hover C R | key escape|space | wait S | gui | map | quit";
	const string Legend = "H hero, 1-5 enemy tier, B boss, G guard, F buff guard, A altar, M monster chest, D blood chest, % corpse, C chest, K key chest, o opened chest,\n"
		+ "P potion, L lever, l pulled lever, _ hidden plate, = pressed plate, T trap, t spent trap, U health upgrade, W damage upgrade, E exit, . empty slot\n"
		+ "--- and | walls up; corners: + room, # empty slot, X locked room; * selected room, m exit marker";

	public Game(int seed = 0)
	{
		Engine.Reset();
		// Static event delegates outlive a Game instance, so handlers added by an earlier scene's
		// objects, such as AnimationManager's GameWin, are cleared before the new scene subscribes
		// again.
		foreach (FieldInfo f in typeof(GameEventManager).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		{
			if (typeof(System.Delegate).IsAssignableFrom(f.FieldType))
			{
				f.SetValue(null, null);
			}
		}
		Random.seed = seed;
		Engine.Load(Scene.Build);
		Handler = Object.FindObjectOfType<RoomHandler>();
		Gui = Object.FindObjectOfType<GUIManager>();
		// These few frames let each behaviour's Start and first Update run before the first
		// command is read.
		Frames(5);
	}

	public string Run(string command)
	{
		string[] a = command.Trim().Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0)
		{
			return "";
		}
		// The argument keeps its inner spaces, so a button label of several words can be pressed.
		string rest = command.Trim().Substring(a[0].Length).Trim();
		float x, y;
		switch (a[0])
		{
			case "press":
				// Matching is by case-sensitive prefix. An empty argument matches nothing, and
				// when several buttons match, the first one drawn in the last frame is pressed.
				GUIRecord[] hits = OnScreen().Where(g => g.kind == "Button" && rest.Length > 0 && (g.text ?? "").StartsWith(rest, System.StringComparison.Ordinal)).ToArray();
				if (hits.Length == 0)
				{
					return "no button \"" + rest + "\" on screen";
				}
				// GUI rects count y from the top and mousePosition counts it from the bottom. A
				// button at y 100 and 40 high therefore gives mouse y 720 - 100 - 20 = 600.
				Mouse(hits[0].rect.x + hits[0].rect.width / 2, Screen.height - hits[0].rect.y - hits[0].rect.height / 2, "Fire1");
				return "";
			case "click":
				if (a.Length != 3 || !Num(a[1], out x) || !Num(a[2], out y))
				{
					return "usage: click X Y (GUI pixels from top-left)";
				}
				Mouse(x, Screen.height - y, "Fire1");
				return "";
			case "rotate":
			case "move":
			case "hover":
				int c, r;
				if (a.Length != 3 || !int.TryParse(a[1], out c) || !int.TryParse(a[2], out r) || c < 0 || c > 7 || r < 0 || r > 7)
				{
					return "usage: " + a[0] + " C R (column and row 0-7 from bottom-left)";
				}
				// Cells are one unit wide and centred on the origin, so column 0 sits at x -3.5
				// and column 7 at 3.5.
				Vector3 p = Camera.main.WorldToScreenPoint(new Vector3(-3.5f + c, -3.5f + r, 0));
				// rotate sends Fire1, move sends Fire2, and hover only moves the mouse.
				Mouse(p.x, p.y, a[0] == "rotate" ? "Fire1" : a[0] == "move" ? "Fire2" : null);
				return "";
			case "key":
				if (rest == "escape")
				{
					// The key reads as down in one frame and up in the next, because the engine
					// clears input at the end of every frame.
					Input.PressKey(KeyCode.Escape);
					Frames(1);
					Input.ReleaseKey(KeyCode.Escape);
				}
				else if (rest == "space")
				{
					Input.PressButton("Jump");
				}
				else
				{
					return "usage: key escape|space";
				}
				Settle();
				return "";
			case "wait":
				if (a.Length != 2 || !Num(a[1], out x) || x < 0)
				{
					return "usage: wait SECONDS";
				}
				// Seconds become whole frames at 60 per second, rounded down: 0.5 gives 30 frames
				// and 0.01 gives none.
				Frames((int)(x * 60));
				Settle();
				return "";
			case "gui":
				return string.Join("\n", OnScreen().Select(g => g.kind + " [" + I(g.rect.x) + "," + I(g.rect.y) + " " + I(g.rect.width) + "x" + I(g.rect.height) + "] "
					+ (g.text ?? "").Replace("\n", "\\n")));
			case "map":
				return Map();
			case "quit":
				Quit = true;
				return "";
		}
		return Help;
	}

	static bool Num(string s, out float v)
	{
		return float.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v);
	}

	static int I(float v)
	{
		return (int)System.Math.Round(v);
	}

	static IEnumerable<GUIRecord> OnScreen()
	{
		// Keeps the records from the last frame whose rect overlaps the 1280 by 720 screen,
		// including ones that are only partly visible.
		return Engine.Drawn.Where(g => g.rect.x < Screen.width && g.rect.x + g.rect.width > 0 && g.rect.y < Screen.height && g.rect.y + g.rect.height > 0).ToList();
	}

	void Mouse(float x, float y, string button)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		if (button != null)
		{
			Input.PressButton(button);
		}
		Settle();
	}

	void Frames(int n)
	{
		for (int i = 0; i < n && !Quit; i++)
		{
			Engine.Step();
			Quit = Engine.QuitRequested;
		}
	}

	void Settle()
	{
		// Always runs 36 frames (0.6 s) first, then up to 600 more (10 s) for as long as Busy
		// holds.
		Frames(36);
		for (int i = 0; i < 600 && !Quit && Busy(); i++)
		{
			Frames(1);
		}
	}

	bool Busy()
	{
		Vector3 p = Camera.main.transform.position;
		hero h = Hero;
		bool play = Gui.currentState == GUIManager.GUIState.gameplay;
		// The scene counts as busy while the camera is more than 0.01 from every anchor. It is
		// also busy during gameplay while the room handler is disabled or an existing hero has
		// zero health or less, and on the win screen while the fade is above zero.
		return !Scene.Anchors.Any(v => Mathf.Abs(v.x - p.x) < 0.01f && Mathf.Abs(v.y - p.y) < 0.01f)
			|| play && (!Handler.enabled || h && h.baseHealth <= 0)
			|| Gui.currentState == GUIManager.GUIState.gameWin && Object.FindObjectOfType<AnimationManager>().alphaFadeValue > 0;
	}

	static bool Near(Vector3 a, float x, float y)
	{
		// A quarter unit either way places an object in the cell with the given centre.
		return Mathf.Abs(a.x - x) < 0.25f && Mathf.Abs(a.y - y) < 0.25f;
	}

	char Letter(GameObject g)
	{
		enemy e = g.GetComponent<enemy>();
		if (e)
		{
			// An enemy whose behaviour or collider is off counts as dead. It shows as a corpse
			// while its sprite is still on, and otherwise not at all.
			if (!e.enabled || !e.collider2D || !e.collider2D.enabled)
			{
				return g.GetComponent<SpriteRenderer>() && g.GetComponent<SpriteRenderer>().enabled ? '%' : ' ';
			}
			buffMonster b = g.GetComponent<buffMonster>();
			// The tier is the index of the prefab whose name followed by "(" starts the instance
			// name. Index 0 prints as '1', and -1 falls through to 'M'.
			int tier = System.Array.FindIndex(Handler.enemyPrefabs, t => g.name.StartsWith(t.name + "("));
			return g.GetComponent<boss>() ? 'B' : g.GetComponent<guard>() ? 'G' : b ? (b.effectName == "bonusChest" ? 'A' : 'F')
				: g.GetComponent<deathStrike>() ? 'D' : tier >= 0 ? (char)('1' + tier) : 'M';
		}
		if (g.GetComponent<hero>())
		{
			return 'H';
		}
		if (g.GetComponent<chest>())
		{
			return !g.GetComponent<Collider2D>() ? 'o' : g.GetComponent<keyItem>() ? 'K' : 'C';
		}
		if (g.GetComponent<potion>())
		{
			return g.GetComponent<Collider2D>() ? 'P' : ' ';
		}
		if (g.GetComponent<lever>())
		{
			return g.GetComponent<InteractiveObject>().enabled ? 'L' : 'l';
		}
		if (g.GetComponent<plate>())
		{
			return g.GetComponent<plate>().enabled ? '_' : '=';
		}
		if (g.GetComponent<singleTrap>())
		{
			return 'T';
		}
		if (g.GetComponent<paidItem>())
		{
			return g.GetComponent<upgradeHealth>() ? 'U' : 'W';
		}
		if (g.GetComponent<exitRoom>())
		{
			return g.GetComponent<Collider2D>().enabled ? 'E' : ' ';
		}
		// Anything else with an Animator and a visible sprite prints as 't', and everything left
		// over is omitted.
		return g.GetComponent<Animator>() && g.GetComponent<SpriteRenderer>().enabled ? 't' : ' ';
	}

	string Map()
	{
		if (Handler.Rooms.Count == 0)
		{
			return "no board yet: start a game";
		}
		StringBuilder sb = new StringBuilder(Handler.floor < 10 ? "Floor " + Handler.floor : "Boss level");
		sb.Append(" (" + Gui.currentState + ")");
		hero h = Hero;
		sb.Append(h ? ", hero " + h.baseHealth + "/" + h.maxHealth + " HP, damage " + h.baseDamage + ", level " + h.Level + ", " + h.exp + "/" + h.nextLevelXP
			+ " XP, " + h.money + " gold, " + h.keys + " keys" : ", no hero").Append('\n');
		// When several things share a cell, the letter earliest in this string wins, so the hero
		// hides whatever it stands on.
		const string order = "HBGFADM12345KCPLWUTE_=lto%";
		List<GameObject> things = Object.FindObjectsOfType<roomAlign>().Select(o => o.gameObject).ToList();
		things.AddRange(Object.FindObjectsOfType<exitRoom>().Select(o => o.gameObject));
		if (h)
		{
			things.Add(h.gameObject);
		}
		string[] lines = new string[3];
		// Rows run from 7 down to 0 so that row 0 prints at the bottom, matching the C R numbering
		// of the commands.
		for (int r = 7; r >= 0; r--)
		{
			lines[0] = lines[2] = "  ";
			lines[1] = r + " ";
			for (int c = 0; c < 8; c++)
			{
				float x = -3.5f + c, y = -3.5f + r;
				Transform t = Handler.Rooms.FirstOrDefault(o => Near(o.position, x, y));
				if (!t)
				{
					lines[0] += "?????";
					lines[1] += "?????";
					lines[2] += "?????";
					continue;
				}
				bool[] up = new bool[4];
				foreach (Transform w in t.GetComponent<room>().walls)
				{
					Vector3 d = w.position - t.position;
					// The side comes from the wall's offset from the room: a mostly vertical
					// offset gives top 0 or bottom 2, otherwise right 1 or left 3. A side counts
					// as up while its collider is on.
					up[Mathf.Abs(d.y) > Mathf.Abs(d.x) ? (d.y > 0 ? 0 : 2) : (d.x > 0 ? 1 : 3)] = w.collider2D.enabled;
				}
				bool empty = t == Handler.emptyRoom;
				char k = empty ? '#' : t.GetComponent<room>().locked ? 'X' : '+';
				char l = things.Where(g => Near(g.transform.position, x, y)).Select(Letter).Where(v => v != ' ').OrderBy(v => order.IndexOf(v)).FirstOrDefault();
				lines[0] += k + (up[0] ? "---" : "   ") + k;
				// Each cell is five characters: left wall, '*' for the selection, the letter, 'm'
				// for the exit marker, then the right wall.
				lines[1] += (up[3] ? "|" : " ") + (Handler.selection && Near(Handler.selection.position, x, y) ? "*" : " ") + (l != '\0' ? l : empty ? '.' : ' ')
					+ (Handler.marker && Near(Handler.marker.position, x, y) ? "m" : " ") + (up[1] ? "|" : " ");
				lines[2] += k + (up[2] ? "---" : "   ") + k;
			}
			sb.Append(string.Join("\n", lines)).Append('\n');
		}
		sb.Append("    0    1    2    3    4    5    6    7\n").Append(Legend);
		return sb.ToString();
	}
}
