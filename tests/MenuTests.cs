/*
 * Checks the main and pause menus through Play's scripted input. It covers drawing the choices,
 * moving and wrapping the highlight with keys and the gamepad, what Return does for each choice,
 * and how pausing stops time and player movement. Empty lines in Keys are steps with nothing held
 * between presses.
 */
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests {

	[Fact]
	public void MainMenuDrawsItsChoicesOnceHomeAndSMovesTheChoice()
	{
		Level("MainMenu");
		// On the first step the menu draws nothing; the choices appear only later.
		Keys("");
		Assert.Empty(Engine.gui);
		Keys("x60");
		Assert.Contains("Start [Selected]", Engine.gui);
		Assert.Contains("How To Play [Start2]", Engine.gui);
		Assert.Contains("Quit [Quit]", Engine.gui);
		Assert.Contains("Gamepad Recommended [req]", Engine.gui);
		Keys("S");
		Assert.Contains("How To Play [Selected]", Engine.gui);
		Assert.Contains("Start [Start1]", Engine.gui);
		Assert.True(Logged("sound SwitchSound on Main Camera"));
	}

	[Fact]
	public void TheChoiceWrapsBothWaysAndTheGamepadStickMovesIt()
	{
		Level("MainMenu");
		// UpArrow from Start wraps to Quit and DownArrow wraps back. The stick at -0.5 moves the
		// choice down, while the D-pad at 0.2 does not.
		Keys("x60", "UpArrow");
		Assert.Contains("Quit [Selected]", Engine.gui);
		Keys("", "DownArrow");
		Assert.Contains("Start [Selected]", Engine.gui);
		Keys("pad LeftStickVertical1=-0.5 x6");
		Assert.Contains("How To Play [Selected]", Engine.gui);
		Keys("pad DPadVertical1=0.2 x10");
		Assert.Contains("How To Play [Selected]", Engine.gui);
	}

	[Fact]
	public void ReturnStartsTheTutorialShowsHowToPlayOrQuits()
	{
		Level("MainMenu");
		Keys("x60", "Return");
		Assert.True(Logged("sound ClickSound on Main Camera"));
		Assert.Equal("Tutorial", Application.loadedLevelName);

		Level("MainMenu");
		Keys("x60", "S", "", "Return", "");
		Assert.Empty(Engine.gui);
		Keys("x110");
		// How To Play hides the menu and moves the camera to a fixed view. W then goes back to the
		// menu with How To Play still chosen.
		Assert.Equal(new Vector3(-37.77737f, 13.26801f, 41.98257f), At("Main Camera"));
		Keys("W", "x110");
		Assert.Contains("Start [Start1]", Engine.gui);
		Keys("", "Return", "x110", "Return x3", "x110");
		Assert.Contains("How To Play [Selected]", Engine.gui);

		Level("MainMenu");
		// W from Start wraps to Quit, and Return on it logs quit and sets Engine.quit.
		Keys("x60", "W", "", "Return");
		Assert.True(Logged("quit"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void EscapePausesAndTheMenuResumesOrGoesToTheMainMenu()
	{
		Level("Tutorial");
		Keys("x5", "Escape");
		Assert.Contains("Resume [Start1]", Engine.gui);
		Assert.Contains("Quit [Quit]", Engine.gui);
		Assert.Equal(0, Time.timeScale);
		Vector3 before = At("Player");
		// With timeScale at 0, the W input still moves the choice up from Resume to Quit but does
		// not move the player.
		Keys("W x20");
		Assert.Equal(before, At("Player"));
		Assert.Contains("Quit [Selected]", Engine.gui);
		Keys("", "S");
		Assert.Contains("Resume [Selected]", Engine.gui);
		Keys("", "Return", "");
		Assert.DoesNotContain("Resume [Selected]", Engine.gui);
		Assert.False(Get<MenuScript>("Game").pauseMenu);
		float paused = Time.time;
		Keys("W x20");
		Assert.True(Time.time > paused);
		Assert.NotEqual(before, At("Player"));

		Keys("Escape", "", "S", "", "Return", "");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Keys("x150");
		Assert.Contains("Start [Selected]", Engine.gui);
	}

	[Fact]
	public void Start1TogglesThePause()
	{
		Level("Tutorial");
		Keys("pad x5", "pad Start1");
		Assert.Contains("Resume [Start1]", Engine.gui);
		float paused = Time.time;
		Keys("pad x20");
		Assert.Equal(paused, Time.time);
		Keys("pad LeftStickVertical1=-1 x6");
		Assert.Contains("Quit [Selected]", Engine.gui);
		// Start1 resumes even while Quit is highlighted.
		Keys("pad", "pad Start1");
		Assert.DoesNotContain("Resume [Start1]", Engine.gui);
		Keys("pad x10");
		Assert.True(Time.time > paused);
	}
}
