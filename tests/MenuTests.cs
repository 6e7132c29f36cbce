/*
 * Menu tests start a Game on its main menu and press its buttons, checking the drawn GUI records,
 * the camera position of each screen and the blinking marker. The How to play and Credits screens
 * go back to the main menu with their Back button or the escape key, Exit sets the game's Quit
 * flag, and the camera's size and background are checked as they stand at start.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MainMenuShowsTitleButtonsAndBlink()
	{
		Game g = new Game();
		string gui = g.Run("gui");
		foreach (string s in new[] { "Label [350,40 600x100] Block Temple", "Specially for Gamiron №6", "Button [582,396 116x46] Start game", "] Options", "] How to play", "] Credits", "] Exit" })
		{
			Assert.Contains(s, gui);
		}
		mainMenu menu = Object.FindObjectOfType<mainMenu>();
		g.Run("wait " + menu.delay);
		Vector3 first = menu.blink.position;
		g.Run("wait " + menu.delay);
		// The blink marker alternates, so exactly one of the two readings taken one delay apart is
		// at loc1.
		Assert.True(Play.Near(first, menu.loc1.position) != Play.Near(menu.blink.position, menu.loc1.position));
	}

	[Fact]
	public void HowToAndCreditsShowWholeAndGoBack()
	{
		Game g = new Game();
		g.Run("press How to play");
		Assert.Equal(new Vector3(-30, 30.3f, -10), Play.Camera(g));
		// Seven boxes with text, each wholly within 0 to 720 pixels down the screen, means the
		// whole help page fits.
		Assert.Equal(7, Engine.Drawn.Count(d => d.kind == "Box" && d.rect.y >= 0 && d.rect.y + d.rect.height <= 720 && d.text.Length > 0));
		g.Run("press Back");
		Assert.Equal(new Vector3(-30, 1, -10), Play.Camera(g));
		g.Run("press Credits");
		Assert.Contains("Alex \"Pixelsmith\" Morgan", g.Run("gui"));
		Assert.Contains("] Back", g.Run("gui"));
		g.Run("key escape");
		Assert.Equal(new Vector3(-30, 1, -10), Play.Camera(g));
		Assert.Contains("Start game", g.Run("gui"));
	}

	[Fact]
	public void ExitEndsTheProgram()
	{
		Game g = new Game();
		g.Run("press Exit");
		Assert.True(g.Quit);
	}

	[Fact]
	public void CameraIsSizedFromTheScreenAndLaysTheBackground()
	{
		Game g = new Game();
		Assert.Equal(5.625f, UnityEngine.Camera.main.orthographicSize);
		Assert.Equal(31 * 31, UnityEngine.Camera.main.transform.childCount);
		g.Run("press Options");
		Assert.Equal(new Vector3(30, 0, -10), Play.Camera(g));
		Transform camera = UnityEngine.Camera.main.transform;
		// The camera carries 31 by 31 background tiles, and the first sits 30 left, 30 down and
		// 100 ahead of it.
		Assert.Equal(new Vector3(-30, -30, 100), camera.GetChild(0).position - camera.position);
	}
}
