/*
 * Pause tests move between the board, the pause menu, the options screen and the main menu,
 * tracked by the camera positions below. Pausing stops board commands, and Restart and Main Menu
 * from the pause menu act as on a new game. The options sliders set both volumes, and Back returns
 * to the screen that opened the options. The music tracks the state of the game, and the escape
 * key's answer depends on the screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PauseTests
{
	/// <summary>
	/// Camera position for each screen: paused, on the board, main menu and options.
	/// </summary>
	static readonly Vector3 Pause = new Vector3(0, -29.5f, -10), Board = new Vector3(0, 0, -10), Main = new Vector3(-30, 1, -10), Options = new Vector3(30, 0, -10);

	[Fact]
	public void PauseStopsTheBoardAndItsMenuAnswers()
	{
		Game g = Play.Started();
		Transform r = Play.Room(g, 3, 3);
		g.Run("press Menu");
		Assert.Equal(Pause, Play.Camera(g));
		g.Run("rotate 3 3");
		// While paused the board ignores commands, so room (3,3) keeps its rotation.
		Assert.Equal(Quaternion.identity, r.rotation);
		g.Run("press Continue");
		Assert.Equal(Board, Play.Camera(g));
		Assert.True(g.Handler.enabled);
		Transform old = Object.FindObjectOfType<potion>().transform;
		g.Run("press Menu");
		g.Run("press Restart");
		Assert.Equal(Board, Play.Camera(g));
		// Restart from the pause menu removes the floor's old potion and brings back 8 enemies.
		Assert.True(old == null);
		Assert.Equal(8, g.Handler.enemies.Count);
		g.Run("press Menu");
		g.Run("press Main Menu");
		Assert.Equal(Main, Play.Camera(g));
		Assert.Contains("Start game", g.Run("gui"));
	}

	[Fact]
	public void OptionsSlidersSetTheVolumesAndBackReturnsWhereItCameFrom()
	{
		Game g = Play.Started();
		g.Run("press Menu");
		g.Run("press Options");
		Assert.Equal(Options, Play.Camera(g));
		GUIRecord[] sliders = Engine.Drawn.Where(d => d.kind == "Slider").ToArray();
		Assert.Equal(2, sliders.Length);
		// By HorizontalSlider's formula, clicks 45 and 90 pixels in give 0.25 and 0.5, which fits
		// a 0-to-1 slider 180 pixels wide; 10 pixels down lands inside the rectangle.
		g.Run("click " + (sliders[0].rect.x + 45) + " " + (sliders[0].rect.y + 10));
		g.Run("click " + (sliders[1].rect.x + 90) + " " + (sliders[1].rect.y + 10));
		OptionsManager options = Object.FindObjectOfType<OptionsManager>();
		Assert.Equal(0.25f, options.soundScale, 2);
		Assert.Equal(0.5f, options.musicScale, 2);
		// The music source's volume follows the music scale and the sound source's volume follows
		// the sound scale.
		Assert.Equal(0.5f, Object.FindObjectOfType<MusicManager>().audioS.volume, 2);
		Assert.Equal(0.25f, Object.FindObjectOfType<soundVolume>().GetComponent<AudioSource>().volume, 2);
		g.Run("press Back");
		// Back leads to the pause menu when the options were opened from there, and to the main
		// menu when opened from it.
		Assert.Equal(Pause, Play.Camera(g));
		g.Run("press Main Menu");
		g.Run("press Options");
		g.Run("press Back");
		Assert.Equal(Main, Play.Camera(g));
	}

	[Fact]
	public void MusicFollowsTheGame()
	{
		Game g = new Game();
		MusicManager music = Object.FindObjectOfType<MusicManager>();
		Assert.Equal(music.mainMenuMusic, music.audioS.clip);
		Assert.True(music.audioS.loop && music.audioS.isPlaying);
		g.Run("press Start game");
		AudioClip track = music.audioS.clip;
		Assert.Contains(track, music.Music);
		// In play a track from Music plays without looping; once its 1-second length runs out
		// another track from the list starts, and game over switches to the game over music.
		Assert.False(music.audioS.loop);
		track.length = 1;
		g.Run("wait 1");
		Assert.True(music.audioS.isPlaying);
		Assert.Contains(music.audioS.clip, music.Music);
		g.Hero.TakeDamage(100);
		g.Run("wait 0.1");
		Assert.Equal(music.gameOverMusic, music.audioS.clip);
	}

	[Fact]
	public void EscapeAnswersInEachMenu()
	{
		Game g = new Game();
		g.Run("key escape");
		Assert.Equal(Main, Play.Camera(g));
		g.Run("press Options");
		g.Run("key escape");
		// Escape on the main menu stays put and from options goes back to the main menu.
		Assert.Equal(Main, Play.Camera(g));
		g.Run("press Start game");
		g.Run("key escape");
		Assert.Equal(Pause, Play.Camera(g));
		g.Run("press Options");
		g.Run("key escape");
		Assert.Equal(Pause, Play.Camera(g));
		g.Run("key escape");
		// In play, escape pauses; from options opened while paused it returns to the pause menu;
		// from the pause menu it resumes; after game over it goes to the main menu.
		Assert.Equal(Board, Play.Camera(g));
		g.Hero.TakeDamage(100);
		g.Run("wait 0.1");
		Assert.Equal(new Vector3(0, 30, -10), Play.Camera(g));
		g.Run("key escape");
		Assert.Equal(Main, Play.Camera(g));
	}
}
