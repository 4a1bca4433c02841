/*
 * Drives the player through the Beach level by setting input axes and buttons, advancing the host
 * clock, and then reading transforms, the animation name, the last sound, ticker text and saved
 * profile strings. Each test starts from Scene.Beach, which resets the game's static state, so the
 * tests do not depend on running in any order. The Jump helper steps one frame at a time so that
 * the peak height between frames is caught.
 */
using UnityEngine;
using Xunit;

// Jobs 1, 5 and 6: moving, dying and respawning, collecting.
public class PlayerTests
{
	[Fact]
	public void WalksRunsTurnsAndTiltsOnTheGround()
	{
		GameObject p = Scene.Beach();
		AnimationManager2D anim = (AnimationManager2D)p.GetComponent(typeof(AnimationManager2D));
		Assert.Equal("Idle", anim.GetCurrentAnimationName());
		float x = p.transform.position.x;
		Input.SetAxis("Horizontal", 1);
		Host.Run(1);
		// One second at full axis moves the player 2.2 to 3 units. Facing right flips localScale.x
		// negative, and the walk tilts the body about 6 degrees around z.
		Assert.InRange(p.transform.position.x - x, 2.2f, 3f);
		Assert.Equal("Walk", anim.GetCurrentAnimationName());
		Assert.True(p.transform.localScale.x < 0);
		Assert.InRange(p.transform.rotation.eulerAngles.z, 5.5f, 6.5f);
		x = p.transform.position.x;
		Input.SetButton("Fire2", true);
		Host.Run(1);
		Input.SetButton("Fire2", false);
		// Holding Fire2 for the next second covers more than 5 units.
		Assert.True(p.transform.position.x - x > 5);
		Scene.Walk(-1, 0.5f);
		Assert.True(p.transform.localScale.x > 0);
		Host.Run(1);
		Assert.Equal("Idle", anim.GetCurrentAnimationName());
		Assert.Equal(0.8f, p.transform.position.y, 3);
	}

	/// <summary>
	/// Returns the highest rise above the start over 90 frames, which is 1.5 seconds at 60 frames
	/// per second. Jump is released once frame/60 reaches hold, so a hold of 0.6 lets go near frame
	/// 36.
	/// </summary>
	static float Jump(GameObject p, float hold)
	{
		float start = p.transform.position.y, top = start;
		Input.SetButton("Jump", true);
		for (int frame = 0; frame < 90; frame++)
		{
			if (frame / 60f >= hold) Input.SetButton("Jump", false);
			Host.Step(1f / 60);
			top = Mathf.Max(top, p.transform.position.y);
		}
		return top - start;
	}

	[Fact]
	public void JumpsFromTheGroundOnlyAndRisesHigherWhileHeld()
	{
		GameObject p = Scene.Beach();
		PlatformerController pc = (PlatformerController)p.GetComponent(typeof(PlatformerController));
		float tapped = Jump(p, 0.05f);
		Assert.InRange(tapped, 1, 1.4f);
		Assert.Equal("playerLand", Scene.LastSound());
		// A 0.6 second hold rises 2.5 to 2.7 units, about twice what a tap gives.
		Assert.InRange(Jump(p, 0.6f), 2.5f, 2.7f);
		Input.SetButton("Jump", true);
		Host.Run(0.3f);
		Assert.Equal("playerJump", Scene.LastSound());
		Input.SetButton("Jump", false);
		Host.Step(1f / 60);
		float rising = pc.movement.verticalSpeed;
		// A second press in mid-air starts no new jump: vertical speed keeps dropping below its
		// value one frame after release, and IsJumping still reports the first jump.
		Scene.Press("Jump");
		Assert.True(pc.movement.verticalSpeed < rising);
		Assert.True(pc.IsJumping());
	}

	[Fact]
	public void SlidesOffSteepFacesAndStaysOnItsDepthPlane()
	{
		GameObject p = Scene.Beach();
		PlatformerController pc = (PlatformerController)p.GetComponent(typeof(PlatformerController));
		p.transform.position = new Vector3(0, 0.8f, 2);
		Host.Step(1f / 60);
		// One step pulls a player placed at z 2 back onto the z 0 plane.
		Assert.Equal(0, p.transform.position.z);
		// A 1 by 20 cliff centred at x -5 has its right face at -4.5. A player dropped at x -4 and
		// pushing left falls along that face, and within 30 frames slideDir must point along +x.
		Level.Box(Level.Obj("Cliff", new Vector3(-5, 10, 0)), new Vector3(1, 20, 1), false);
		p.transform.position = new Vector3(-4, 15, 0);
		Input.SetAxis("Horizontal", -1);
		bool slid = false;
		for (int frame = 0; frame < 30; frame++)
		{
			Host.Step(1f / 60);
			slid |= pc.slideDir == new Vector3(1, 0, 0);
		}
		Assert.True(slid);
	}

	[Fact]
	public void DiesOnDangerAndRespawnsAtTheLastCheckpointWithTheZoom()
	{
		GameObject p = Scene.Beach();
		PlatformerController pc = (PlatformerController)p.GetComponent(typeof(PlatformerController));
		Scene.Walk(1, 5);
		// Five seconds walking right reaches the checkpoint that becomes index 2 and raises its
		// flag to local y 0.8. Walking back for a second leaves that index unchanged.
		Assert.Equal(2, pc.checkPointIndex);
		Assert.Equal(0.8f, pc.checkPoint.flag.transform.localPosition.y, 3);
		Assert.Equal("Checkpoint Reached! x1", Scene.Ticker());
		Scene.Walk(-1, 1);
		Assert.Equal(2, pc.checkPointIndex);
		Scene.Trigger<Dangerous>(p.transform.position, Vector3.one);
		Host.Run(0.5f);
		Assert.False(pc.canControl);
		Assert.Equal("playerHit", Scene.LastSound());
		Host.Run(0.6f);
		// Control is gone within half a second of the hit. After 0.6 more seconds the player
		// stands at (14, 2.5) and the camera is pulled in to z -4; three seconds later control
		// returns and the camera is back at z -10.
		Assert.Equal(2.5f, p.transform.position.y, 1);
		Assert.Equal(14, p.transform.position.x, 3);
		Assert.Equal(-4, Camera.main.transform.position.z, 1);
		Host.Run(3);
		Assert.True(pc.canControl);
		Assert.Equal(-10, Camera.main.transform.position.z, 1);
		Assert.Equal("11000", Evvivan.instance.profile.GetString("checkpointsBeach1", ""));
		GameObject rock = Level.Obj("Rock", p.transform.position + new Vector3(1.5f, 0, 0));
		Level.Box(rock, Vector3.one, false);
		Level.Add<Dangerous>(rock);
		Scene.Walk(1, 0.5f);
		Assert.False(pc.canControl);
	}

	[Fact]
	public void ACheckpointTakesOverOnlyForwardUnlessItsIndexIsZero()
	{
		GameObject p = Scene.Beach();
		PlatformerController pc = (PlatformerController)p.GetComponent(typeof(PlatformerController));
		CheckPoint back = Level.CheckPoint(new Vector3(-3, 1, 0), 0);
		Scene.Walk(-1, 1.5f);
		// A checkpoint with index 0 takes over even though it lies behind the player, at x -3.
		Assert.Equal(back, pc.checkPoint);
		Assert.Equal(0, pc.checkPointIndex);
		Scene.Walk(1, 1.5f);
		Assert.Equal(1, pc.checkPointIndex);
		Assert.Equal(3, Scene.Combo("checkpoint"));
	}

	[Fact]
	public void RisingWaterFallsBackOnItsCheckpointAndKills()
	{
		GameObject p = Scene.Beach();
		GameObject water = Level.Obj("Water", new Vector3(0, -5, 0), typeof(Tweener));
		MoveTo move = Level.Add<MoveTo>(water);
		move.moves[0].moveTo = new Vector3(0, 3, 0);
		move.moves[0].time = 0.5f;
		Host.Step(1f / 60);
		move.Activate();
		Host.Run(1);
		Assert.Equal(-2, water.transform.position.y, 3);
		// Entering RisingWater returns the water to y -5, clears the MoveTo activations and
		// respawns the player at height 2.5.
		Scene.Trigger<RisingWater>(p.transform.position, Vector3.one).water = move;
		Host.Step(1f / 60);
		Assert.Equal(-5, water.transform.position.y, 3);
		Assert.Equal(0, move.activations);
		Assert.Equal(2.5f, p.transform.position.y, 1);
	}

	[Fact]
	public void FruitScoresWithItsComboAndTheTimeBonusAddsSeconds()
	{
		GameObject p = Scene.Beach();
		int score = ScoreKeeper.instance.scoresGame.total;
		Scene.Walk(1, 1.2f);
		// The first apple, reached after 1.2 seconds, is worth 1125 points at combo 1.
		Assert.Equal(score + 1125, ScoreKeeper.instance.scoresGame.total);
		Assert.Equal(1, PlayerData.GetNumFruits(Fruit.Apple));
		Assert.Equal("x 1", Scene.Text("Apples"));
		Assert.Equal("playerCollectFruit", Scene.LastSound());
		Assert.Equal("Apple Collected! x1", Scene.Ticker());
		Assert.Equal(1, Scene.Combo("collect"));
		float time = PlayerData.timeLeft;
		Scene.Walk(1, 0.7f);
		// The bonus adds 5 seconds while the 0.7 seconds of walking still count down, so 298.8
		// becomes 303.1.
		Assert.Equal(time + 5 - 0.7f, PlayerData.timeLeft, 2);
		Assert.Equal("10000000000000", Evvivan.instance.profile.GetString("collectedBonuses", ""));
		Assert.Equal("Time Bonus!\n+5 sec", Scene.Text("TimeBonusDisplay(Clone)"));
		Assert.Equal(0, Scene.Get<Renderer>("TimeBonus").material.color.a);
	}
}
