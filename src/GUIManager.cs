/*
 * Draws the game's whole immediate-mode interface from OnGUI: the in-game HUD, the main, pause,
 * game-over, options, how-to, credits and win screens. It also handles the Escape key. Game events
 * raised through GameEventManager set currentState, and the button handlers raise those same
 * events in turn. Every screen's widgets are anchored to fixed world points through Camera.main,
 * so a screen shows up where the camera is looking. The static instance lets gameplay code push
 * stats, floor and move counts into private fields that the next OnGUI pass reads. Skin settings
 * are written to the shared GUI.skin, so the order in which the draw methods run matters.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour
{
	/// <summary>
	/// Screen the interface is in. Escape handling and the gameWin check in OnGUI read it, and the
	/// event handlers and menu buttons below write it.
	/// </summary>
	public enum GUIState
	{
		gameplay,
		mainMenu,
		pauseMenu,
		gameOverMenu,
		optionsMenu,
		gameWin
	}

	public GUIState currentState = GUIState.mainMenu;
	/// <summary>
	/// Holds "mainMenu" or "pauseMenu", set by whichever menu opened the options, how-to or credits
	/// screen. The options Back button and Escape compare it against "pauseMenu" to choose where to
	/// return; any other value returns to the main menu.
	/// </summary>
	private string prevMenu = "mainMenu";

	/// <summary>
	/// Set in Awake so the static Update methods can write into this component's fields. With no
	/// instance yet, UpdateStats and UpdateMoves return without doing anything.
	/// </summary>
	private static GUIManager instance;

	// Interface stats
	private int healthT;
	/// <summary>
	/// The HUD values below are cached from the latest static Update calls and only turned into
	/// text in DrawHeroStats and DrawMiscInfo.
	/// </summary>
	private int maxHealthT;
	private int levelT;
	private int expT;
	private int maxExpT;
	private int damageT;
	private int goldT;
	private int keysT;

	/// <summary>
	/// Assigned to GUI.skin.font each OnGUI pass, but only when not null; otherwise the current
	/// skin font stays.
	/// </summary>
	public Font guiFont;
	/// <summary>
	/// The transforms below are scaled by the Blink methods and reset by the matching Norm methods.
	/// </summary>
	public Transform healthP;
	public Transform damageP;
	public Transform coinsP;
	public Transform keysP;
	public Transform levelP;
	/// <summary>
	/// blinkTime is the Invoke delay in seconds before a scaled transform returns to 1;
	/// blinkScaling is the uniform scale applied meanwhile.
	/// </summary>
	public float blinkTime;
	public float blinkScaling;
	/// <summary>
	/// Gates the Escape handler so one press acts once. OnGUI runs several times per frame (layout
	/// and repaint events), and GetKeyDown stays true for all of them. It is cleared after handling
	/// a press and set again when Escape is released.
	/// </summary>
	public bool KeyReleased;

	public Texture2D button_normal;
	public Texture2D button_active;
	public Texture2D button_hover;
	public Texture2D slider;
	public Texture2D slideBar;
	public Texture2D newBox;

	/// <summary>
	/// Recomputed at the start of each OnGUI pass as Screen.height / 320 in integer math, then
	/// divided by 2f. So 720 gives 2 then 1.0, 640 also gives 1.0, and 960 gives 1.5. Most sizes
	/// and font sizes are multiplied by it.
	/// </summary>
	[HideInInspector]
	public float scale;

	// Misc variables
	private int floorT;
	/// <summary>
	/// Shown on the "Next turn" button; pushed in through UpdateMoves.
	/// </summary>
	private int movesT;



	/// <summary>
	/// Subscribes the state handlers to the game events. ContinueGame reuses the GameStart handler,
	/// so resuming from pause also sets the gameplay state.
	/// </summary>
	void Awake()
	{
		instance = this;
		GameEventManager.GameStart += GameStart;
		GameEventManager.GameOver += GameOver;
		GameEventManager.ContinueGame += GameStart;
		GameEventManager.PauseGame += PauseGame;
		GameEventManager.MainMenu += MainMenu;
		GameEventManager.GameWin += GameWin;
	}

	/// <summary>
	/// Copies all eight HUD values in one call; they appear on the next OnGUI pass.
	/// </summary>
	public static void UpdateStats (int health, int maxHealth, int damage, int lvl, int exp, int maxExp, int gold, int keys)
	{
		if (!instance)
		{
			return;
		}

		instance.healthT = health;
		instance.maxHealthT = maxHealth;
		instance.damageT = damage;
		instance.levelT = lvl;
		instance.expT = exp;
		instance.maxExpT = maxExp;
		instance.goldT = gold;
		instance.keysT = keys;
	}

	public static void UpdateFloor (int floor)
	{
		instance.floorT = floor;
	}

	public static void UpdateMoves (int moves)
	{
		if (!instance)
		{
			return;
		}

		instance.movesT = moves;
	}

	/// <summary>
	/// Per-pass order: apply the button textures and font to the shared skin, compute scale, draw
	/// the HUD and menus unless the game is won, draw the win buttons once the fade has reached
	/// zero, then process Escape.
	/// </summary>
	void OnGUI ()
	{
		// Setting skin first
		GUI.skin.button.active.background = button_active;
		GUI.skin.button.hover.background = button_hover;
		GUI.skin.button.normal.background = button_normal;

		if (guiFont)
		{
			GUI.skin.font = guiFont;
		}
		// Setting skin done

		scale = Screen.height / 320 / 2f;


		// Draw HUD
		if (currentState != GUIState.gameWin)
		{
			// Every menu draw method runs here regardless of currentState. The state only decides
			// which screen Escape acts on, while the camera position decides which buttons land on
			// screen, since world points outside the view map outside the screen rect.
			DrawHeroStats ();

			// Box alignment is set before the menus draw; DrawHowTo sets it again for its own
			// boxes.
			GUI.skin.box.alignment = TextAnchor.MiddleCenter;
			DrawMiscInfo ();

			GUI.skin.button.fontSize = 14;

			DrawMainMenu ();
			DrawGameOverMenu ();
			DrawPauseMenu ();
			DrawOptionsMenu ();
			DrawHowTo ();
			DrawCredits ();
		}

		// The win buttons appear only when the AnimationManager fade value has dropped to zero or
		// below. This check is separate from the gameWin state test above.
		if (GameObject.FindObjectOfType <AnimationManager> ().alphaFadeValue <= 0)
		{
			DrawGameWin ();
		}

		// Escape maps each state to its back action: gameplay pauses, game over goes to the main
		// menu, pause resumes, and options returns via prevMenu. The main menu and win states
		// ignore it.
		if((Input.GetKeyDown(KeyCode.Escape))&&KeyReleased)
		{
			switch(currentState)
			{
			case GUIState.gameplay:
				GameEventManager.TriggerPauseGame();
				break;
			case GUIState.gameOverMenu:
				GameEventManager.TriggerMainMenu();
				break;
			case GUIState.mainMenu:
				break;

			case GUIState.optionsMenu:
				// The how-to and credits screens also use the optionsMenu state. Escape there
				// returns the same way as from options, always to the main menu since those
				// screens set prevMenu to "mainMenu".
				if(prevMenu== "pauseMenu")
				{
					GameObject.FindObjectOfType<CamerManager>().PauseGame();
					currentState=GUIState.pauseMenu;
				}
				else
				{
					GameObject.FindObjectOfType<CamerManager>().MainMenu();
					currentState=GUIState.mainMenu;
				}

				break;


			case GUIState.pauseMenu:
				GameEventManager.TriggerContinueGame();
				break;

			case GUIState.gameWin:
				break;
			}
			// Cleared even for states with no action, so a held key cannot fire again until
			// GetKeyUp sets it back to true.
			KeyReleased=false;
		}
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			KeyReleased=true;
		}


	}

	void DrawGameWin ()
	{
		// WorldToScreenPoint measures y from the bottom of the screen, while GUI rects measure
		// from the top, hence the flip on the next line. This applies to every position in this
		// class.
		Vector2 pos = Camera.main.WorldToScreenPoint(new Vector3(30f, 9f + 20.921875f, 0f));
		pos.y = Screen.height - pos.y;
		// Buttons are 116 by 46 at scale 1 and are centered on the anchor's x by subtracting half
		// the width. At scale 1.5 that is 174 by 69, shifted left by 87.
		if (GUI.Button (new Rect (pos.x - 58f * scale, pos.y, 116f * scale, 46f * scale), "Main Menu"))
		{
			GameEventManager.TriggerMainMenu ();
		}

		pos = Camera.main.WorldToScreenPoint(new Vector3(30f, 10.824375f + 20f, 0f));
		pos.y = Screen.height - pos.y;
		if (GUI.Button (new Rect (pos.x - 58f * scale, pos.y, 116f * scale, 46f * scale), "Play Again"))
		{
			// Start, restart and play-again all do the same three steps in this order. They reset
			// the starting floor and clear the music clip before the GameStart event fires, so
			// both are already set when the listeners run.
			GameObject.FindObjectOfType <RoomHandler> ().startFloor = 1;
			GameObject.FindObjectOfType<MusicManager> ().GetComponent<AudioSource> ().clip = null;
			GameEventManager.TriggerGameStart ();
		}
	}

	void DrawHeroStats ()
	{
		// Alignment and font size are written to the shared label style. They stay in effect for
		// later draws, including the MiddleRight alignment DrawOptionsMenu leaves behind, until
		// changed again.
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.skin.label.fontSize = (int) (16f * scale);

		// Level
		Vector2 pos = Camera.main.WorldToScreenPoint(new Vector3(2.54f, 2.1f + 2.35f, 0f));
		pos.y = Screen.height - pos.y;
		GUI.Label(new Rect(pos.x - 50f * scale, pos.y - 13f * scale, 100f * scale, 30f * scale), levelT.ToString());

		GUI.skin.label.fontSize = (int) (14f * scale);
		// Exp
		pos = Camera.main.WorldToScreenPoint(new Vector3(2.25f + 1.11f, 2.1f + 2.35f - 0.01f, 0f));
		pos.y = Screen.height - pos.y;

		string expText = string.Empty;
		// From level 10 upward the experience label reads "MAX" instead of current/needed; for
		// example, level 9 with 40 of 50 shows "40/50".
		if (levelT >= 10)
		{
			expText = "MAX";
		}
		else
		{
			expText = expT.ToString () + "/" + maxExpT.ToString ();
		}

		GUI.Label(new Rect(pos.x - 50f * scale, pos.y - 15f * scale, 100f * scale, 30f * scale), expText);

		// The four bottom labels share one world y and differ only in x offsets. In order they
		// show health/max health, damage, gold and keys.
		pos = Camera.main.WorldToScreenPoint(new Vector3(-2.25f - 0.9f, -2.1f - 2.4f, 0f));
		pos.y = Screen.height - pos.y;
		GUI.Label(new Rect(pos.x - 50f * scale, pos.y - 15f * scale, 100f * scale, 30f * scale), healthT.ToString() + "/" + maxHealthT.ToString());

		pos = Camera.main.WorldToScreenPoint(new Vector3(-2.25f + 0.63f, -2.1f - 2.4f, 0f));
		pos.y = Screen.height - pos.y;
		GUI.Label(new Rect(pos.x - 50f * scale, pos.y - 15f * scale, 100f * scale, 30f * scale), damageT.ToString());

		pos = Camera.main.WorldToScreenPoint(new Vector3(-2.25f + 2.2f + 2.0f, -2.1f - 2.4f, 0f));
		pos.y = Screen.height - pos.y;
		GUI.Label(new Rect(pos.x - 50f * scale, pos.y - 15f * scale, 100f * scale, 30f * scale), goldT.ToString());

		pos = Camera.main.WorldToScreenPoint(new Vector3(-2.25f + 2.2f + 2.0f + 1.55f, -2.1f - 2.4f, 0f));
		pos.y = Screen.height - pos.y;
		GUI.Label(new Rect(pos.x - 50f * scale, pos.y - 15f * scale, 100f * scale, 30f * scale), keysT.ToString());
	}

	void DrawMiscInfo ()
	{
		Vector2 pos = Camera.main.WorldToScreenPoint(new Vector3(0, 2.1f + 2.35F, 0f));
		pos.y = Screen.height - pos.y;

		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.skin.label.fontSize = (int) (16f * scale);

		string floorText = string.Empty;
		// Floors 1 to 9 print their number, and any value of 10 or more reads "Boss level". Floor
		// 10 therefore shows "Boss level", not "Floor: 10".
		if (floorT < 10)
		{
			floorText = "Floor: " + floorT.ToString ();
		}
		else
		{
			floorText = "Boss level";
		}

		GUI.Label(new Rect(pos.x - 50f * scale, pos.y - 15f * scale, 100f * scale, 30f * scale), floorText);

		pos = Camera.main.WorldToScreenPoint(new Vector3(-0.90625f, -2.1f - 2.025f, 0f));
		pos.y = Screen.height - pos.y;

		GUI.skin.button.alignment = TextAnchor.MiddleCenter;
		GUI.skin.button.fontSize = (int) (12f * scale);

		// The braceless nested if makes the click skip a turn only while the RoomHandler component
		// is enabled; otherwise the click does nothing.
		if (GUI.Button(new Rect(pos.x, pos.y, 116f * scale, 46f * scale), "Next turn: " + movesT.ToString ()))
		if (FindObjectOfType<RoomHandler> ().enabled)
		{
			FindObjectOfType<RoomHandler>().SkipTurn();
		}

		GUI.skin.button.fontSize = (int) (14f * scale);
		pos = Camera.main.WorldToScreenPoint(new Vector3(-2.25f - 1.78125f, 2.105f + 2.7075f, 0f));
		pos.y = Screen.height - pos.y;
		// Opens the pause menu through the event, which also sets the pauseMenu state via
		// PauseGame.
		if (GUI.Button(new Rect(pos.x, pos.y, 116f * scale, 46f * scale), "Menu"))
		{
			GameEventManager.TriggerPauseGame ();
		}
	}
		
	/// <summary>
	/// These handlers only set currentState; the camera and other reactions to the same events
	/// happen in other listeners.
	/// </summary>
	void GameStart ()
	{
		currentState = GUIState.gameplay;
	}

	void GameOver ()
	{
		currentState = GUIState.gameOverMenu;
	}

	void PauseGame ()
	{
		currentState = GUIState.pauseMenu;
	}

	void MainMenu ()
	{
		currentState = GUIState.mainMenu;
	}

	void GameWin ()
	{
		currentState = GUIState.gameWin;
	}

	void DrawMainMenu ()
	{
		GUI.skin.label.fontSize = (int) (12f * scale);
		// Drawn at a fixed pixel rect in the top-left corner, unlike the other widgets, which
		// follow world anchors.
		GUI.Label(new Rect(20, 20, 200, 50), "Specially for Gamiron №6"); 


		// The main menu buttons sit at world x -30, with y values spaced about 0.9 units apart.
		Vector2 pos = Camera.main.WorldToScreenPoint(new Vector3(-30f, 0.078125f, 0f));
		pos.y = Screen.height - pos.y;


		GUI.skin.button.fontSize = (int) (14f * scale);
		if (GUI.Button(new Rect(pos.x - 58f * scale, pos.y - 23f * scale, 116f * scale, 46f * scale), "Start game"))
		{
			GameObject.FindObjectOfType <RoomHandler> ().startFloor = 1;
			GameObject.FindObjectOfType<MusicManager> ().GetComponent<AudioSource> ().clip = null;
			GameEventManager.TriggerGameStart ();
		}

		pos = Camera.main.WorldToScreenPoint(new Vector3(-30f, -0.828125f, 0f));
		pos.y = Screen.height - pos.y;
		if (GUI.Button(new Rect(pos.x - 58f * scale, pos.y - 23f * scale, 116f * scale, 46f * scale), "Options"))
		{
			// The options, how-to and credits buttons all record mainMenu as the return target and
			// switch to the optionsMenu state. They differ only in which CamerManager method moves
			// the view.
			prevMenu="mainMenu";
			GameObject.FindObjectOfType<CamerManager>().EnterOptions();
			currentState = GUIState.optionsMenu;
		}

		pos = Camera.main.WorldToScreenPoint(new Vector3(-30f, -1.734375f, 0f));
		pos.y = Screen.height - pos.y;
		if (GUI.Button(new Rect(pos.x - 58f * scale, pos.y - 23f * scale, 116f * scale, 46f * scale), "How to play"))
		{
			prevMenu="mainMenu";
			currentState = GUIState.optionsMenu;
			GameObject.FindObjectOfType<CamerManager>().HowToMenu();

		}

		pos = Camera.main.WorldToScreenPoint(new Vector3(-30f, -2.640625f, 0f));
		pos.y = Screen.height - pos.y;
		if (GUI.Button(new Rect(pos.x - 58f * scale, pos.y - 23f * scale, 116f * scale, 46f * scale), "Credits"))
		{
			prevMenu="mainMenu";
			currentState = GUIState.optionsMenu;
			GameObject.FindObjectOfType<CamerManager>().CreditsMenu();

		}

		pos = Camera.main.WorldToScreenPoint(new Vector3(-30f, -3.546875f, 0f));
		pos.y = Screen.height - pos.y;
		if (GUI.Button(new Rect(pos.x - 58f * scale, pos.y - 23f * scale, 116f * scale, 46f * scale), "Exit"))
		{
			Application.Quit();
		}


		pos = Camera.main.WorldToScreenPoint(new Vector3(-30f, 6f, 0f));
		pos.y = Screen.height - pos.y;

		GUI.skin.label.fontSize = (int) (40f * scale);
		GUI.Label(new Rect(pos.x - 290f * scale, pos.y, 600f * scale, 100f * scale), "Block Temple");
	}

	void DrawHowTo ()
	{
		GUI.skin.button.fontSize = (int) (14f * scale);
		Vector2 pos = Camera.main.WorldToScreenPoint(new Vector3(-30f, 26f, 0f));
		pos.y = Screen.height - pos.y;

		// Back from how-to always goes to the main menu, without reading prevMenu.
		if (GUI.Button(new Rect(pos.x - 58f * scale, pos.y, 116f * scale, 46f * scale), "Back"))
		{
			GameObject.FindObjectOfType<CamerManager>().MainMenu();
			currentState = GUIState.mainMenu;
		}

		pos = Camera.main.WorldToScreenPoint(new Vector3(-30f, 35f, 0f));
		pos.y = Screen.height - pos.y;


		// The box background texture is replaced on the shared skin, so every GUI.Box drawn later,
		// including the credits box, uses it.
		GUI.skin.box.normal.background = newBox;

		GUI.skin.box.fontSize = (int) (14f * scale);
		GUI.skin.box.alignment = TextAnchor.MiddleCenter;

		string text = "Hero has trapped to anctient temple,\nfilled with traps and monsters.";
		text += "\nYour aim is to help him defeat ancient evil.\nThis is the only way to return to daylight.";

		GUI.Box(new Rect(pos.x - 256f * scale, pos.y, 507f * scale, 95f * scale), text);


		pos = Camera.main.WorldToScreenPoint(new Vector3(-30f, 33.25f, 0f));
		pos.y = Screen.height - pos.y;

		text = "Left Mouse Click to rotate selected room.";
		text += "\nRight (Middle) Mouse Click to move room\n(if empty space is adjucent).";
		GUI.Box(new Rect(pos.x - 256f * scale, pos.y, 507f * scale, 64f * scale), text);


		pos = Camera.main.WorldToScreenPoint(new Vector3(-30f, 32f, 0f));
		pos.y = Screen.height - pos.y;

		text = "Every 2 room rotations or moves Hero will walk on \nhis own.";
		text += " \"Next Turn\" on bottom of interface\nindicates when Hero will move next time.";
		text += "\nPress \"Next Turn\" button or Space to allow Hero move.\nThis will also reset room moves to next Hero turn.";
		GUI.Box(new Rect(pos.x - 256f * scale, pos.y, 507f * scale, 95f * scale), text);


		pos = Camera.main.WorldToScreenPoint(new Vector3(-30f, 29.875f, 0f));
		pos.y = Screen.height - pos.y;

		text = "This icon means your hero has Evade effect,\nwhich grants him 15% evasion chance.";
		GUI.Box(new Rect(pos.x - 215f * scale, pos.y - 25f * scale, 465f * scale, 50f * scale), text);

		pos = Camera.main.WorldToScreenPoint(new Vector3(-30f, 28.875f, 0f));
		pos.y = Screen.height - pos.y;

		text = "This icon means your hero has Critical Hit effect,\nwhich grants him 15% chance to deal double damage.";
		GUI.Box(new Rect(pos.x - 215f * scale, pos.y - 25f * scale, 465f * scale, 50f * scale), text);


		pos = Camera.main.WorldToScreenPoint(new Vector3(-30f, 27.8f, 0f));
		pos.y = Screen.height - pos.y;

		text = "This marker indicates, where exit is.\nMove empty place (with RMB or MMB)\nto its position, to reveal exit";
		GUI.Box(new Rect(pos.x - 190f * scale, pos.y - 25f * scale, 440f * scale, 64f * scale), text);


		pos = Camera.main.WorldToScreenPoint(new Vector3(-30f, 27f, 0f));
		pos.y = Screen.height - pos.y;

		text = "The rest is up to you. Don't let your hero die.";
		GUI.Box(new Rect(pos.x - 256f * scale, pos.y, 507f * scale, 50f * scale), text);
	}

	void DrawCredits ()
	{
		GUI.skin.button.fontSize = (int) (14f * scale);
		// The credits screen is anchored around world x 30, y -25 to -34, below the options
		// screen, which shares x 30.
		Vector2 pos = Camera.main.WorldToScreenPoint(new Vector3(30f, -34f, 0f));
		pos.y = Screen.height - pos.y;

		if (GUI.Button(new Rect(pos.x - 58f * scale, pos.y, 116f * scale, 46f * scale), "Back"))
		{
			GameObject.FindObjectOfType<CamerManager>().MainMenu();
			currentState = GUIState.mainMenu;
		}


		GUI.skin.label.fontSize = (int) (18f * scale);

		pos = Camera.main.WorldToScreenPoint(new Vector3(30f, -25f, 0f));
		pos.y = Screen.height - pos.y;

		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(pos.x - 256f * scale, pos.y, 507f * scale, 50f * scale), "Game by:"); 


		GUI.skin.label.fontSize = (int) (16f * scale);

		pos = Camera.main.WorldToScreenPoint(new Vector3(30f, -26f, 0f));
		pos.y = Screen.height - pos.y;
		GUI.Label(new Rect(pos.x - 256f * scale, pos.y, 507f * scale, 50f * scale), "Programmer:"); 

		GUI.skin.label.fontSize = (int) (24f * scale);

		pos = Camera.main.WorldToScreenPoint(new Vector3(30f, -26.5f, 0f));
		pos.y = Screen.height - pos.y;
		// Drawn with GUI.Box rather than a label, so it gets the box style and background. The
		// label font size set just above does not apply to it.
		GUI.Box(new Rect(pos.x - 256f * scale, pos.y, 507f * scale, 50f * scale), "Alex \"Pixelsmith\" Morgan"); 

		GUI.skin.label.fontSize = (int) (16f * scale);

		pos = Camera.main.WorldToScreenPoint(new Vector3(30f, -27.5f, 0f));
		pos.y = Screen.height - pos.y;
		GUI.Label(new Rect(pos.x - 256f * scale, pos.y, 507f * scale, 50f * scale), "Artist:"); 

		GUI.skin.label.fontSize = (int) (24f * scale);

		pos = Camera.main.WorldToScreenPoint(new Vector3(30f, -28f, 0f));
		pos.y = Screen.height - pos.y;
		GUI.Label(new Rect(pos.x - 256f * scale, pos.y, 507f * scale, 50f * scale), "Sam Rivers"); 

		GUI.skin.label.fontSize = (int) (16f * scale);

		pos = Camera.main.WorldToScreenPoint(new Vector3(30f, -29f, 0f));
		pos.y = Screen.height - pos.y;
		GUI.Label(new Rect(pos.x - 256f * scale, pos.y, 507f * scale, 50f * scale), "Music by Jordan Lee"); 

		GUI.skin.label.fontSize = (int) (16f * scale);

		pos = Camera.main.WorldToScreenPoint(new Vector3(30f, -30f, 0f));
		pos.y = Screen.height - pos.y;

		string text = "Sounds from freesound.org:\nsound_fan, Robin, ToneSmith";
		GUI.Label(new Rect(pos.x - 256f * scale, pos.y, 507f * scale, 50f * scale), text); 
	}

	void DrawPauseMenu ()
	{
		// Pause menu anchors share world x 0 near y -30. From top to bottom on screen the buttons
		// are Continue, Restart, Options and Main Menu, because larger world y appears higher.
		Vector2 pos = Camera.main.WorldToScreenPoint(new Vector3(0f, -31f, 0f));
		pos.y = Screen.height - pos.y;

		if (GUI.Button(new Rect(pos.x - 58f * scale, pos.y, 116f * scale, 46f * scale), "Main Menu"))
		{
			GameEventManager.TriggerMainMenu ();
		}

		pos = Camera.main.WorldToScreenPoint(new Vector3(0f, -30.0625f, 0f));
		pos.y = Screen.height - pos.y;

		if (GUI.Button(new Rect(pos.x - 58f * scale, pos.y, 116f * scale, 46f * scale), "Options"))
		{
			// Recording pauseMenu makes Back and Escape in options return to the pause screen
			// through CamerManager.PauseGame.
			prevMenu="pauseMenu";
			GameObject.FindObjectOfType<CamerManager>().EnterOptions();
			currentState = GUIState.optionsMenu;
		}


		pos = Camera.main.WorldToScreenPoint(new Vector3(0f, -29.15625f, 0f));
		pos.y = Screen.height - pos.y;

		if (GUI.Button(new Rect(pos.x - 58f * scale, pos.y, 116f * scale, 46f * scale), "Restart"))
		{
			GameObject.FindObjectOfType <RoomHandler> ().startFloor = 1;
			GameObject.FindObjectOfType<MusicManager> ().GetComponent<AudioSource> ().clip = null;
			GameEventManager.TriggerGameStart ();
		}

		pos = Camera.main.WorldToScreenPoint(new Vector3(0f, -28.25f, 0f));
		pos.y = Screen.height - pos.y;

		if (GUI.Button(new Rect(pos.x - 58f * scale, pos.y, 116f * scale, 46f * scale), "Continue"))
		{
			GameEventManager.TriggerContinueGame ();
		}
	}

	void DrawGameOverMenu ()
	{
		// Same world heights as the win screen buttons but at x 0 instead of 30, so the two
		// screens stack identically in different places.
		Vector2 pos = Camera.main.WorldToScreenPoint(new Vector3(0, 9f + 20.921875f, 0f));
		pos.y = Screen.height - pos.y;
		if (GUI.Button(new Rect(pos.x - 58f * scale, pos.y, 116f * scale, 46f * scale), "Main Menu"))
		{
			GameEventManager.TriggerMainMenu ();
		}

		pos = Camera.main.WorldToScreenPoint(new Vector3(0, 10.824375f + 20f, 0f));
		pos.y = Screen.height - pos.y;
		if (GUI.Button(new Rect(pos.x - 58f * scale, pos.y, 116f * scale, 46f * scale), "Restart"))
		{
			GameObject.FindObjectOfType <RoomHandler> ().startFloor = 1;
			GameObject.FindObjectOfType<MusicManager> ().GetComponent<AudioSource> ().clip = null;
			GameEventManager.TriggerGameStart ();
		}
	}

	void DrawOptionsMenu ()
	{
		Vector2 pos = Camera.main.WorldToScreenPoint(new Vector3(30f, -1.203125f, 0f));
		pos.y = Screen.height - pos.y;

		// The Back button here returns according to prevMenu, the same logic as the Escape case
		// for optionsMenu.
		if (GUI.Button(new Rect(pos.x - 58f, pos.y, 116f, 46f), "Back"))
		{
			if(prevMenu== "pauseMenu")
			{
				GameObject.FindObjectOfType<CamerManager>().PauseGame();
				currentState=GUIState.pauseMenu;
			}
			else
			{
				GameObject.FindObjectOfType<CamerManager>().MainMenu();
				currentState = GUIState.mainMenu;
			}

		}

		// The slider textures are set on the shared skin every pass; sliders drawn elsewhere would
		// get the same look.
		GUI.skin.horizontalSliderThumb.normal.background = slider; //Setting slider background images.
		GUI.skin.horizontalSliderThumb.active.background = slider;
		GUI.skin.horizontalSliderThumb.hover.background = slider;
		GUI.skin.horizontalSlider.normal.background=slideBar;



		pos= Camera.main.WorldToScreenPoint(new Vector3(29f, 0.015625f, 0f));
		pos.y = Screen.height - pos.y;
		GUI.skin.label.alignment = TextAnchor.MiddleRight;
		GUI.skin.label.fontSize = (int) (18f * scale);

		// HorizontalSlider returns the stored value when untouched, so SetSoundScale is called
		// every pass, and with the dragged value while the user moves the thumb. The lower bound
		// of 0.001 means the result never reaches 0.
		FindObjectOfType<OptionsManager>().SetSoundScale (GUI.HorizontalSlider(new Rect(pos.x, pos.y + 5f, 180f, 30f), FindObjectOfType<OptionsManager>().soundScale, 0.001f, 1.0f));
		GUI.Label(new Rect(pos.x - 100f, pos.y - 5f, 90f, 30f), "Sound");

		pos = Camera.main.WorldToScreenPoint(new Vector3(29f, 0.796875f, 0f));
		pos.y = Screen.height - pos.y;
		GUI.Label(new Rect(pos.x - 100f, pos.y - 5f, 90f, 30f), "Music");
		// Same pattern as the sound slider, reading and writing musicScale on the OptionsManager.
		FindObjectOfType<OptionsManager>().SetMusicScale (GUI.HorizontalSlider(new Rect(pos.x, pos.y + 5f, 180f, 30f), FindObjectOfType<OptionsManager>().musicScale, 0.001f, 1.0f));
	}

	/// <summary>
	/// Each Blink method scales its transform uniformly by blinkScaling and schedules the matching
	/// Norm method after blinkTime seconds. Calling again before that time schedules another reset,
	/// and the earlier one still fires at its own time.
	/// </summary>
	public void BlinkHealth ()
	{
		healthP.localScale = new Vector3(blinkScaling, blinkScaling, blinkScaling);
		Invoke("NormHealth", blinkTime);
	}

	public void BlinkDamage ()
	{
		damageP.localScale = new Vector3(blinkScaling, blinkScaling, blinkScaling);
		Invoke("NormDamage", blinkTime);
	}

	public void BlinkCoins ()
	{
		coinsP.localScale = new Vector3(blinkScaling, blinkScaling, blinkScaling);
		Invoke("NormCoins", blinkTime);
	}

	public void BlinkKeys ()
	{
		keysP.localScale = new Vector3(blinkScaling, blinkScaling, blinkScaling);
		Invoke("NormKeys", blinkTime);
	}

	public void BlinkLevel ()
	{
		levelP.localScale = new Vector3(blinkScaling, blinkScaling, blinkScaling);
		Invoke("NormLevel", blinkTime);
	}

	/// <summary>
	/// The Norm methods are called only by name through Invoke, and each sets its transform's scale
	/// back to exactly 1.
	/// </summary>
	void NormHealth ()
	{
		healthP.localScale = new Vector3(1.0f, 1.0f, 1.0f);
	}

	void NormDamage ()
	{
		damageP.localScale = new Vector3(1.0f, 1.0f, 1.0f);
	}

	void NormCoins ()
	{
		coinsP.localScale = new Vector3(1.0f, 1.0f, 1.0f);
	}

	void NormKeys ()
	{
		keysP.localScale = new Vector3(1.0f, 1.0f, 1.0f);
	}

	void NormLevel ()
	{
		levelP.localScale = new Vector3(1.0f, 1.0f, 1.0f);
	}
}
