/*
 * Plays the Tutorial level through the Play helpers and checks the ball from log lines, component
 * states and positions. The tests cover the guide summoned by holding Space, cases where summoning
 * is blocked, the square kept above the ball, and picking up, throwing, pulling, dropping and
 * calling the ball. They also cover the vent woken by a fast ball and the wind zone. Sound checks
 * match the text AudioSource logs: "sound", the clip name, "on" and the object name.
 */
using UnityEngine;
using Xunit;
using static Play;

public class BallTests {

	[Fact]
	public void HoldingSpaceSwitchesTheEffectsOnAndSummonsTheGuideOnceAHold()
	{
		Level("Tutorial");
		Keys("Space x5");
		Assert.True(Logged("Bloom on Camera enabled"));
		Assert.True(Logged("DepthOfFieldScatter on Camera enabled"));
		Assert.True(Get<Vignetting>("Camera").enabled);
		// Space is held until the FollowMe sound appears, with 250 as the limit, and then the
		// guide must be within 2 of the player.
		Until("sound FollowMe on Ball", "Space", 250);
		Assert.True(Distance("BallGuide", "Player") < 2);
		Keys("Space");
		Assert.Equal("pivot", Get<EnemyNav>("BallGuide").Target.name);
		// After a long hold the guide heads back to BallHome, and a single FollowMe sound shows
		// that the hold summoned it only once.
		Keys("Space x100");
		Assert.Equal("BallHome", Get<EnemyNav>("BallGuide").Target.name);
		Assert.Equal(1, Heard("sound FollowMe on Ball"));
		Keys("x100");
		Assert.True(Distance("BallGuide", "BallHome") < 0.1f);
		Assert.True(Logged("Bloom on Camera disabled"));
	}

	[Fact]
	public void NoSummonWhileTheBallIsHeldOrInsideADisableBallZone()
	{
		Level("Tutorial");
		// The first part holds the ball and then the pad's right bumper. The second part walks
		// into a zone that sets SummonDisabled and then holds Space. Neither part may log
		// FollowMe.
		Keys("pad x2", "pad RightTrigger1=1", "pad RightBumper1 x250");
		Assert.False(Logged("sound FollowMe on Ball"));

		Level("Tutorial");
		Keys("Mouse_X=75", "W x45", "x60");
		Assert.True(Get<Launch>("Camera").SummonDisabled);
		Keys("Space x250");
		Assert.False(Logged("sound FollowMe on Ball"));
	}

	[Fact]
	public void BallSquareKeepsAboveTheBallUpright()
	{
		Level("Tutorial");
		Keys("x2", "S x30");
		Assert.Equal(At("Ball") + new Vector3(0, 0.29f, 0), At("BallSquare"));
		Assert.Equal(new Vector3(0, 0, 0), Find("BallSquare").transform.rotation.eulerAngles);
	}

	[Fact]
	public void ASqueezePicksUpTheNextThrowsAndWithNothingInReachPulls()
	{
		Level("Tutorial");
		Keys("pad x2", "pad RightTrigger1=1");
		GameObject ball = Find("Ball");
		// A held ball hangs under Camera as a kinematic trigger.
		Assert.Equal(Find("Camera").transform, ball.transform.parent);
		Assert.True(ball.rigidbody.isKinematic);
		Assert.True(ball.GetComponent<SphereCollider>().isTrigger);
		Keys("pad RightTrigger1=1 x10");
		Assert.Equal(Find("Camera").transform, ball.transform.parent);
		// A squeeze while holding throws the ball: it has no parent, is not kinematic and moves
		// along +z at over 10.
		Keys("pad", "pad RightTrigger1=1");
		Assert.Null(ball.transform.parent);
		Assert.False(ball.rigidbody.isKinematic);
		Assert.True(Vector3.Dot(ball.rigidbody.velocity, new Vector3(0, 0, 1)) > 10);
		Keys("pad x400");
		Assert.True(Distance("Ball", "Player") > 5);
		// With the ball over 5 away, a squeeze pulls it, so its velocity points partly toward the
		// player.
		Keys("pad RightTrigger1=1");
		Assert.True(Vector3.Dot(ball.rigidbody.velocity, At("Player") - At("Ball")) > 0);
	}

	[Fact]
	public void TheLeftTriggerDropsWhatIsHeld()
	{
		Level("Tutorial");
		Keys("pad x2", "pad RightTrigger1=1", "pad LeftTrigger1=1");
		GameObject ball = Find("Ball");
		Assert.Null(ball.transform.parent);
		Assert.False(ball.rigidbody.isKinematic);
		Assert.False(ball.GetComponent<SphereCollider>().isTrigger);
	}

	[Fact]
	public void CallBallNeverThrowsAndPicksNothingUpJustAfterAThrow()
	{
		Level("Tutorial");
		Keys("pad x2");
		Launch launch = Get<Launch>("Camera");
		launch.CallBall();
		launch.CallBall();
		Assert.Equal(Find("Camera").transform, Find("Ball").transform.parent);
		Keys("pad RightTrigger1=1");
		// Just after a throw the camera reports colliding, and CallBall then leaves the ball
		// loose.
		Assert.True(Get<CameraScript>("Camera").colliding);
		launch.CallBall();
		Assert.Null(Find("Ball").transform.parent);
	}

	[Fact]
	public void AFastBallWakesTheVentWhichAwakensAfterItsTimer()
	{
		Level("Tutorial");
		// A throw after turning the right stick wakes the vent at once, but TheAwakened shows only
		// after another 100.
		Keys("pad x2", "pad RightTrigger1=1", "pad", "pad RightStickHorizontal1=22.5", "pad RightTrigger1=1", "pad x40");
		Assert.False(Get<Rigidbody>("Vent").isKinematic);
		Assert.False(Logged("TheAwakened active"));
		Keys("pad x100");
		Assert.True(Logged("TheAwakened active"));
		Assert.Equal(LayerMask.NameToLayer("NonPBE"), Find("Vent").layer);

		Level("Tutorial");
		Keys("x2");
		// A ball moving at 2 along x is too slow to wake the vent.
		Put("Ball", 6, 1, 8);
		Get<Rigidbody>("Ball").velocity = new Vector3(2, 0, 0);
		Keys("x20");
		Assert.True(Get<Rigidbody>("Vent").isKinematic);
	}

	[Fact]
	public void WindStartsOnThePlayerAndEndsWhenTheBallLeavesTheEnder()
	{
		Level("Tutorial");
		Keys("S x40");
		Assert.True(Logged("sound Wind on WindZone"));
		Assert.True(Get<ConstantForce>("Ball").enabled);
		Keys("x100");
		Assert.False(Get<ConstantForce>("Ball").enabled);
		Assert.True(Logged("destroy WindZone"));
		Assert.True(At("Ball").z > 8);
	}
}
