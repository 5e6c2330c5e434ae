/*
 * Plays the Forest level and checks the chase from the log, distances and component states. The
 * tests cover the monster starting, closing in, frightening the player and being sent away; the
 * fear sound by range and zone; the chase director's speeds; and the car that brings the killer.
 */
using UnityEngine;
using Xunit;
using static Play;

public class ChaseTests {

	[Fact]
	public void TheMonsterStartsChasesFrightensAndIsSentAwayAtTheChaseEnd()
	{
		Level("Forest");
		Keys("Mouse_X=-75");
		Until("sound BadGuyStarter on BadGuyStarter", "W", 300);
		Keys("");
		Assert.True(Logged("Light on Light0 enabled"));
		Assert.True(Logged("Light on Light1 enabled"));
		Assert.True(Logged("SphereCollider on Hitbox enabled"));
		Assert.False(Logged("sound BadGuySound on BadGuy"));
		float far = Distance("BadGuy", "Player");
		Keys("x55");
		Assert.True(Logged("sound BadGuySound on BadGuy"));
		Assert.True(Logged("destroy BadGuyTrigger"));
		Assert.True(Distance("BadGuy", "Player") < far - 1);
		Until("sound FearSound on Player", "", 300);
		Assert.True(Get<Bloom>("Camera").enabled);
		Until("NavMeshAgent on BadGuy disabled", "W", 300);
		// A monster that has been sent away is parked far outside the level, at (1000, -1000,
		// 1000).
		Assert.Equal(new Vector3(1000, -1000, 1000), At("BadGuy"));
		Keys("x100");
		// A volume strictly between 0.01 and 0.99 shows the Body sound part way through a fade.
		Assert.InRange(Get<AudioSource>("Body").volume, 0.01f, 0.99f);
		Keys("x160");
		Assert.True(Logged("destroy BadGuy"));
		Assert.Equal(1, Heard("sound FearSound on Player"));
	}

	[Fact]
	public void TheFearSoundStartsOnceInRangeAndStopsOutsideOrInADisableFearZone()
	{
		Level("Forest");
		Keys("x50");
		Assert.Equal(0, Heard("sound FearSound on Player"));
		Put("BadGuy", 5, 1, 0);
		Keys("x50");
		Assert.Equal(1, Heard("sound FearSound on Player"));
		Assert.True(Get<AudioSource>("Player").isPlaying);
		Assert.True(Get<Vignetting>("Camera").enabled);
		Put("BadGuy", 50, 1, 0);
		Keys("");
		Assert.False(Get<AudioSource>("Player").isPlaying);
		Assert.False(Get<Bloom>("Camera").enabled);

		Level("Forest");
		Put("Player", 12, 1, 0);
		Keys("x5");
		Put("BadGuy", 17, 1, 0);
		Keys("x20");
		// The player is placed at x 12 and the monster 5 further along x, yet no FearSound plays.
		Assert.Equal(0, Heard("sound FearSound on Player"));
	}

	[Fact]
	public void ChaseDirectorSlowsThePredatorAsItClosesAndSpeedsThePreyInsideHalfTheRange()
	{
		Level("Forest");
		Keys("x2");
		NavMeshAgent agent = Get<NavMeshAgent>("BadGuy");
		PlayerStats prey = Get<PlayerStats>("Player");
		Put("BadGuy", 0, 1, 19.9f);
		Keys("");
		// The expected speeds fall with distance: 4 at 19.9, 2.6 at 12 and 1.8 at 8. Prey speed
		// rises from 50 to 75 only at 8. At 30 the agent has speed 4 and acceleration 8.
		Assert.Equal(4, agent.speed, 3);
		Assert.Equal(50, prey.Speed);
		Put("BadGuy", 0, 1, 12);
		Keys("");
		Assert.Equal(2.6f, agent.speed, 2);
		Assert.Equal(50, prey.Speed);
		Put("BadGuy", 0, 1, 8);
		Keys("");
		Assert.Equal(1.8f, agent.speed, 2);
		Assert.Equal(75, prey.Speed);
		Put("BadGuy", 0, 1, 30);
		Keys("");
		Assert.Equal(4, agent.speed);
		Assert.Equal(8, agent.acceleration);
	}

	[Fact]
	public void TheCarDrivesUpStopsByThePlayerAndDropsTheKillerWhoChasesFasterOnceItSees()
	{
		Level("Forest");
		Until("sound carStarter on carStarter", "S", 200);
		Vector3 start = At("car");
		Keys("x20");
		// Within 20 the car must move more than 3 toward -x.
		Assert.True(At("car").x < start.x - 3);
		Until("CheapChaseScript on Killer enabled", "", 300);
		Assert.Equal("Player", Get<EnemyNav>("car").Target.name);
		Assert.False(Get<EnemyNav>("car").enabled);
		Assert.True(Distance("Killer", "car") < 5);
		Assert.True(Distance("car", "Player") < 11);
		float far = Distance("Killer", "Player");
		Keys("x50");
		Assert.True(Distance("Killer", "Player") < far - 1);
		Assert.True(Get<CheapChaseScript>("Killer").foundTarget);
		Assert.InRange(Get<Rigidbody>("Killer").velocity.magnitude, 3.5f, 5);

		Level("Forest");
		Until("sound carStarter on carStarter", "S", 200);
		// With the player moved far off, the car ends near CarStop instead of the player.
		Put("Player", -60, 1, 0);
		Until("CheapChaseScript on Killer enabled", "", 300);
		Assert.Equal("CarStop", Get<EnemyNav>("car").Target.name);
		Assert.True(Distance("car", "CarStop") < 7);
	}
}
