/*
 * Checks player movement in the Tutorial and Forest levels. It covers walking and running along
 * the facing, mouse and stick look with pitch limits and inversion, falling, standing on the ball,
 * footsteps and camera bob.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class PlayerTests {

	[Fact]
	public void WAndTheLeftStickWalkTheFloorAlongTheFacing()
	{
		Level("Tutorial");
		Keys("x5");
		Assert.True(Get<PlayerStats>("Player").grounded);
		// forward reads Vector3.up on the floor. W then keeps x at 0 and y at 1, to two places.
		Assert.Equal(Vector3.up, Get<PlayerStats>("Player").forward);
		Keys("W x50");
		Assert.True(At("Player").z > 3);
		Assert.Equal(0, At("Player").x, 2);
		Assert.Equal(1, At("Player").y, 2);

		Level("Tutorial");
		Keys("pad LeftStickHorizontal1=1 x50");
		Assert.True(At("Player").x > 3);
	}

	[Fact]
	public void RunningGoesFurtherWithinAHigherCap()
	{
		Level("Tutorial");
		Keys("W x100");
		float walked = At("Player").z;
		Assert.True(Get<Rigidbody>("Player").velocity.magnitude < 6);
		Level("Tutorial");
		Keys("LeftShift W x100");
		Assert.True(At("Player").z > walked * 1.3f);
		Assert.InRange(Get<Rigidbody>("Player").velocity.magnitude, 7, 9.5f);
	}

	[Fact]
	public void LookTurnsTheBodyAndPitchesTheAnchorWithin80DegreesAndBackInverts()
	{
		Level("Tutorial");
		Keys("x2", "Mouse_X=75");
		Assert.Equal(90, Find("Player").transform.rotation.eulerAngles.y, 2);
		Keys("W x50");
		Assert.True(At("Player").x > 3);
		Keys("Mouse_Y=1000");
		// Euler angles read 0 to 360, so 280 is a pitch of -80. A huge mouse move stops at either
		// limit, -80 or 80.
		Assert.Equal(280, Find("anchor").transform.localRotation.eulerAngles.x, 2);
		Keys("Mouse_Y=-1000");
		Assert.Equal(80, Find("anchor").transform.localRotation.eulerAngles.x, 2);

		Level("Tutorial");
		Keys("pad x2", "pad RightStickVertical1=10");
		// The stick at 10 gives 340, which is -20. After Back1 inverts the pitch, the same input
		// turns it back by 20, to 0.
		Assert.Equal(340, Find("anchor").transform.localRotation.eulerAngles.x, 2);
		Keys("pad Back1", "pad RightStickVertical1=10");
		Assert.Equal(0, Find("anchor").transform.localRotation.eulerAngles.x, 2);
	}

	[Fact]
	public void OffTheFloorAFallForceBuildsExceptInTheForest()
	{
		float[] heights = new float[2];
		string[] levels = { "Tutorial", "Forest" };
		for (int i = 0; i < 2; i++)
		{
			Level(levels[i]);
			Keys("x5");
			Put("Player", 0, 1, 148);
			Keys("W x60");
			Assert.False(Get<PlayerStats>("Player").grounded);
			heights[i] = At("Player").y;
		}
		// From the same start, Tutorial ends more than 2 units lower than Forest; that gap is the
		// extra fall force.
		Assert.True(heights[0] < heights[1] - 2);
	}

	[Fact]
	public void StandingOnTheBallIsOnBall()
	{
		Level("Tutorial");
		Keys("x5");
		Put("Player", 1.2f, 1.7f, 1.2f);
		Keys("x10");
		Assert.True(Get<PlayerStats>("Player").onBall);
		Assert.False(Get<PlayerStats>("Player").grounded);
	}

	[Fact]
	public void WalkingStepsRightThenLeftNearThePitchAndBobsTheCamera()
	{
		Level("Tutorial");
		Keys("W x100");
		string[] steps = Engine.log.Where(line => line.Contains("FootStep")).ToArray();
		Assert.True(steps.Length > 4);
		for (int i = 0; i < steps.Length; i++)
			Assert.Equal(i % 2 == 0 ? "sound RightFootStep on Player" : "sound LeftFootStep on Player", steps[i]);
		Assert.InRange(Get<AudioSource>("Player").pitch, 0.9f, 1.1f);
		Vector3 bob = Find("Camera").transform.localPosition;
		Assert.InRange(bob.y, 0.6f, 0.7f);
		Assert.InRange(bob.x, -0.1f, 0.05f);
		Keys("W x5");
		Assert.NotEqual(bob, Find("Camera").transform.localPosition);
		Keys("x200");
		// There is at most one step per 1.5 units of z, so at z 15 the limit is ten steps.
		Assert.True(Engine.log.Count(line => line.Contains("FootStep")) <= At("Player").z / 1.5f);
	}
}
