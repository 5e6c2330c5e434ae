/*
 * Checks scripted scene objects: the ghost's timed teardown, and the World ending's single
 * victory, fade and return to the menu. It also checks firing a bullet, F1 level loads, and the
 * flare, icon and gravity set at the start.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class SceneTests {

	[Fact]
	public void TheGhostPlaysItsParticlesThenLosesItsSilhouetteAfterASecondAndGoesAfterThree()
	{
		Level("Tutorial");
		Until("particles on Ghost", "W", 300);
		Assert.True(Logged("sound TrippingNoise on Ghost"));
		Keys("x3");
		// The silhouette shrinks from its start, is still there after 48 steps, and is destroyed
		// by 53. The ghost goes between 148 and 153.
		Assert.True(Find("Silhouette").transform.localScale.y < 2);
		Keys("x45");
		Assert.True(Find("Silhouette").transform.localScale.y > 0);
		Assert.False(Logged("destroy Silhouette"));
		Keys("x5");
		Assert.True(Logged("destroy Silhouette"));
		Keys("x95");
		Assert.False(Logged("destroy Ghost"));
		Keys("x5");
		Assert.True(Logged("destroy Ghost"));
		Assert.DoesNotContain(Engine.log, line => line.StartsWith("exception"));
	}

	[Fact]
	public void TheEndPlaysTheVictoryOnceFadesToBlackAndReturnsToTheMenuAndF1Reloads()
	{
		Level("World");
		Keys("Mouse_X=-75");
		Until("sound Victory on CopCar after 7500 samples", "W", 600);
		Keys("x1200");
		Assert.Contains("fadeOutTexture [none] alpha 0", Engine.gui);
		// Moving the player away and then to x -42 does not replay the victory, but it does start
		// the fade.
		Put("Player", 0, 1, 0);
		Keys("x2");
		Put("Player", -42, 1, 0);
		Keys("x60");
		Assert.Equal(1, Heard("sound Victory on CopCar after 7500 samples"));
		Assert.DoesNotContain("fadeOutTexture [none] alpha 0", Engine.gui);
		Keys("x1240");
		Assert.Equal("MainMenu", Application.loadedLevelName);

		Level("World");
		Keys("x2", "F1");
		// There are two loads: one from Level and one from F1.
		Assert.Equal(2, Heard("load World"));
	}

	[Fact]
	public void ShootFiresAnAmmoCopyTowardTheScreenCentreAndF1LoadsWorld()
	{
		Level("Tutorial");
		Keys("x2");
		Get<Fire>("Game").Shoot();
		Assert.True(Logged("sound FiringSound on Game"));
		Keys("");
		Vector3 flight = Get<Rigidbody>("Bullet(Clone)").velocity;
		Assert.True(flight.z > 10);
		Assert.True(Vector3.Angle(flight, new Vector3(0, 0, 1)) < 10);
		Keys("F1");
		Assert.Equal("World", Application.loadedLevelName);
	}

	[Fact]
	public void FlareIntensityIsFortyOverItsDepthTheIconFollowsAndFadesAndGravityIsSet()
	{
		Level("Tutorial");
		Keys("x2");
		// 40 over 30 is about 1.33, so the flare starts 30 deep. A value above 2 later means it is
		// less than 20 deep.
		Assert.Equal(40f / 30, Get<Light>("Flare").intensity, 2);
		Assert.Equal(new Vector3(0, -15, 0), Physics.gravity);
		Assert.Equal(At("Ball"), At("Icon"));
		Assert.True(Get<Renderer>("Icon").material.color.a > 0.5f);
		Put("Ball", 0, 0.25f, 40);
		Keys("x2");
		Assert.Equal(At("Ball"), At("Icon"));
		Assert.Equal(0, Get<Renderer>("Icon").material.color.a);
		Keys("W x100");
		Assert.True(Get<Light>("Flare").intensity > 2);
	}
}
