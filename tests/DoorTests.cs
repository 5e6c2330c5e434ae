/*
 * Plays the Tutorial level and checks the doors through their position strings, logged sounds,
 * hinge angles and the level that loads. The tests cover walking through the front door, direct
 * Interact and EnemyInteract calls, the E key and the unlocker that opens the gate.
 */
using UnityEngine;
using Xunit;
using static Play;

public class DoorTests {

	[Fact]
	public void WalkingThroughTheDoorOpensItSlamsItLocksItAndEndsTheLevel()
	{
		Level("Tutorial");
		Until("sound OpenSound on FrontDoor", "W", 400);
		// While the player passes through, PlayerStats.door holds the Hinge object, and it is
		// cleared once the slam sounds.
		Assert.Equal(Find("Hinge"), Get<PlayerStats>("Player").door);
		Assert.False(Logged("sound CloseSound on FrontDoor"));
		Until("sound CloseSound on FrontDoor", "W", 100);
		Assert.Null(Get<PlayerStats>("Player").door);
		Keys("x60");
		Assert.True(Logged("sound LockSound on FrontDoor"));
		Assert.Equal("TheHouse", Application.loadedLevelName);
	}

	[Fact]
	public void TheDoorGoesClosedOpenSlammedLockedSwingingToItsAngles()
	{
		Level("Tutorial");
		Keys("x2");
		DoorScript door = Get<DoorScript>("FrontDoor");
		Transform hinge = Find("Hinge").transform;
		GameObject panel = Find("Door");
		door.Interact();
		Assert.Equal("Open", door.position);
		Keys("x30");
		// The hinge angle lies between 1 and 89 mid-swing and reaches 0 when open. A slammed door
		// turns Locked after a further 60, with the hinge at 90, the panel on layer NonPlayer and
		// TheHouse loaded.
		Assert.InRange(hinge.localRotation.eulerAngles.y, 1, 89);
		Keys("x30");
		Assert.Equal(0, hinge.localRotation.eulerAngles.y, 2);
		door.Interact();
		Assert.Equal("Slammed", door.position);
		Keys("x30");
		Assert.Equal("Slammed", door.position);
		Keys("x30");
		Assert.Equal("Locked", door.position);
		Assert.True(Logged("sound LockSound on FrontDoor"));
		Assert.Equal(LayerMask.NameToLayer("NonPlayer"), panel.layer);
		Assert.Equal(90, hinge.localRotation.eulerAngles.y, 2);
		Assert.Equal("TheHouse", Application.loadedLevelName);
	}

	[Fact]
	public void EnemyInteractOpensAClosedDoorReopensASlammedOneAndKnocksOnALockedOne()
	{
		Level("Tutorial");
		Keys("x2");
		DoorScript door = Get<DoorScript>("FrontDoor");
		door.EnemyInteract();
		Assert.Equal("Open", door.position);
		Keys("x60");
		door.Interact();
		Keys("");
		door.EnemyInteract();
		Assert.Equal("Open", door.position);
		Assert.Equal(2, Heard("sound CloseSound on FrontDoor"));
		DoorScript gate = Get<DoorScript>("Gate");
		// On the locked gate, EnemyInteract loops a knocking sound and leaves the gate Locked.
		gate.EnemyInteract();
		Assert.True(Logged("sound KnockingSound on Gate"));
		Assert.True(Get<AudioSource>("Gate").loop);
		Assert.Equal("Locked", gate.position);
	}

	[Fact]
	public void EInteractsOnlyWithADoorThatHasNoParent()
	{
		Level("Tutorial");
		Keys("x2");
		PlayerStats stats = Get<PlayerStats>("Player");
		stats.door = Find("FrontDoor");
		Keys("E");
		Assert.Equal("Open", Get<DoorScript>("FrontDoor").position);
		Assert.True(Logged("sound OpenSound on FrontDoor"));
		// E acts on FrontDoor, which has no parent, but not on its child Hinge.
		stats.door = Find("Hinge");
		Keys("", "E");
		Assert.Equal("Open", Get<DoorScript>("FrontDoor").position);
	}

	[Fact]
	public void TheUnlockerOpensTheGateAfterItsTimerThenGoes()
	{
		Level("Tutorial");
		// The gate stays shut after 40 and opens by 60, and then the unlocker is destroyed.
		Keys("Mouse_X=-75", "W x45", "x40");
		Assert.False(Logged("sound OpenSound on Gate"));
		Keys("x20");
		Assert.True(Logged("sound OpenSound on Gate"));
		Assert.Equal("Open", Get<DoorScript>("Gate").position);
		Assert.True(Logged("destroy Unlocker"));
	}
}
