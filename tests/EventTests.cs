/*
 * Drives the Tutorial, TheHouse and Forest levels through Play's scripted input and checks their
 * scripted events. These are message fades and replacement, the kidnap sequence, where each level
 * sends a caught player, the MissingChildren count on Narrator across loads, sight range and fear
 * zones.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class EventTests {

	/// <summary>
	/// Reads the opacity from the first GUI line that starts with item, and fails if there is none.
	/// A line without " alpha " counts as fully opaque, 1. For "fadeOutTexture [none] alpha 0", the
	/// text after the 7-character marker is "0", so the result is 0.
	/// </summary>
	static float Alpha(string item)
	{
		string shown = Engine.gui.FirstOrDefault(line => line.StartsWith(item));
		Assert.NotNull(shown);
		return shown.Contains(" alpha ") ? float.Parse(shown.Substring(shown.IndexOf(" alpha ") + 7), System.Globalization.CultureInfo.InvariantCulture) : 1;
	}

	[Fact]
	public void AMessageFadesInOverTwoSecondsHoldsAndFadesOut()
	{
		Level("Tutorial");
		Keys("W x50", "x2");
		float first = Alpha("Message1 Text2 [font]");
		Assert.True(first < 0.2f);
		Keys("x50");
		// Each later read checks one phase: rising by at least 0.4 but still below full, then held
		// at exactly 1, falling, then at or below 0.
		Assert.InRange(Alpha("Message1 Text2 [font]"), first + 0.4f, 0.99f);
		Keys("x60");
		Assert.Equal(1, Alpha("Message1 Text2 [font]"));
		Keys("x140");
		Assert.InRange(Alpha("Message1 Text2 [font]"), 0.01f, 0.9f);
		Keys("x100");
		Assert.True(Alpha("Message1 Text2 [font]") <= 0);

		// The gamepad run expects another text; the NotNull inside Alpha is the assertion.
		Level("Tutorial");
		Keys("pad LeftStickVertical1=1 x50", "pad x2");
		Alpha("Message1 Text [font]");
	}

	[Fact]
	public void ANewMessageRemovesTheOneShowing()
	{
		Level("Tutorial");
		Keys("W x50");
		Assert.False(Logged("destroy Message1"));
		Keys("W x40");
		Assert.True(Logged("destroy Message1"));
		Alpha("Message2 Text2 [font]");
		Assert.DoesNotContain(Engine.gui, line => line.StartsWith("Message1"));
	}

	[Fact]
	public void ArmsGrabsThePlayerBagsTagsBlacksOutAndTheHouseSendsToTheMenuCountingOne()
	{
		Level("TheHouse");
		Keys("Mouse_X=75");
		// The grab is known from the TankController log line. The bag, the threat, the black-out
		// and the muted listener then follow before the menu load.
		Until("TankController on Game disabled", "W", 300);
		Keys("x5");
		Assert.True(Logged("sound BaggedSound on KidnapNoise"));
		Assert.True(Logged("sound Threat3 on ThreatNoise"));
		Assert.Contains("Bag [none]", Engine.gui);
		Keys("x400");
		Assert.True(Logged("sound TaggedSound on KidnapNoise"));
		Assert.Contains("Black [none]", Engine.gui);
		Assert.Equal(0, AudioListener.volume);
		Keys("x200");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(1, Get<MissingPersons>("Narrator").MissingChildren);
	}

	[Theory]
	[InlineData("Tutorial", "TheHouse", 0)]
	[InlineData("TheHouseFailed", "MainMenu", 1)]
	[InlineData("Forest", "MainMenu", 1)]
	public void EachLevelSendsTheCaughtPlayerOn(string level, string next, int count)
	{
		Level(level);
		Keys("Mouse_X=75", "W x150", "x700");
		Assert.Equal(next, Application.loadedLevelName);
		Assert.Equal(count, Get<MissingPersons>("Narrator").MissingChildren);
	}

	[Fact]
	public void TheCountCarriesOverAndPicksTheNextThreat()
	{
		Level("Tutorial");
		Keys("Mouse_X=75", "W x150", "x700");
		Assert.True(Logged("sound Threat4 on ThreatNoise"));
		Keys("Mouse_X=75", "W x150", "x700", "x60", "Return");
		Assert.Equal("Tutorial", Application.loadedLevelName);
		// Clearing the log makes Until wait for this run's load of TheHouse and not the earlier
		// one.
		Engine.log.Clear();
		Until("load TheHouse", "W", 400);
		Keys("Mouse_X=75", "W x200");
		Assert.True(Logged("sound Threat2 on ThreatNoise"));
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), go => go.name == "Narrator");
	}

	[Fact]
	public void AKidnapperSeesThePlayerWithinTenUnitsOnly()
	{
		Level("TheHouse");
		Keys("x2");
		Get<BoxCollider>("Arms").size = new Vector3(30, 4, 30);
		Put("Player", 14, 1, 0);
		Keys("x20");
		Assert.False(Logged("TankController on Game disabled"));
		Put("Player", 60, 1, 0);
		Keys("x2");
		Put("Player", 21, 1, 0);
		Keys("x2");
		Assert.True(Logged("TankController on Game disabled"));
	}

	[Fact]
	public void EndGrabsOnContact()
	{
		Level("Forest");
		Until("sound BadFoot on KidnapNoise", "S", 500);
		Keys("x230");
		Assert.True(Logged("TankController on Game disabled"));
	}

	[Fact]
	public void ADisableFearZoneTurnsCryingOffWhileInsideAndSetsTheCheckpoint()
	{
		Level("TheHouse");
		Keys("Mouse_X=75", "W x120");
		// Inside the zone crying is off and the checkpoint is set. After turning and walking on,
		// crying returns but the checkpoint stays.
		Assert.True(Get<TankController>("Game").CryingDisabled);
		Assert.True(Get<KidnapEvent>("Arms").Checkpoint);
		Keys("Mouse_X=75 Mouse_X=75", "Mouse_X=75", "W x60");
		Assert.False(Get<TankController>("Game").CryingDisabled);
		Assert.True(Get<KidnapEvent>("Arms").Checkpoint);
	}
}
