/*
 * Drives whole scenes frame by frame through Host.Step and Host.Run, then checks positions,
 * volumes, flags and spawned objects against the numbers each behaviour is set up with. Scenes
 * come from Scene.Build, Scene.Beach or Host.Build, with Level helpers creating objects and
 * components. Input is faked through Input, Scene.Walk and Scene.Press. Each test depends on its
 * earlier steps, so the order of runs and asserts inside a test matters: later checks start from
 * the state the earlier runs left. Tweened creates objects with a Tweener and a Renderer for
 * behaviours that animate or hide them.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Counts the button clicks that reach it.</summary>
public class Clicks : MonoBehaviour
{
	public int count;
	public void OnButtonClicked(TriggerButtonSimple button) { count++; }
}

// Jobs 14 to 18: music and sounds, interactive objects, enemies, the clock boss, the lifeboat.
public class WorldTests
{
	/// <summary>
	/// Builds a named object at a position with Tweener and Renderer components and, when a parent
	/// is given, hangs it under that parent; the null check uses Unity's object-to-bool test.
	/// </summary>
	static GameObject Tweened(string name, Vector3 position, Transform parent)
	{
		GameObject go = Level.Obj(name, position, typeof(Tweener), typeof(Renderer));
		if (parent) go.transform.parent = parent;
		return go;
	}

	[Fact]
	public void MusicFadesInFollowsFadeMessagesMutesAndHurriesUp()
	{
		// An empty builder still yields an object named GameMusic, which the test fetches and
		// configures.
		Scene.Build(() => { });
		GameMusic music = Scene.Get<GameMusic>("GameMusic");
		music.hurryUpClip = new AudioClip("hurry");
		Host.Step(1f / 60);
		// The first child source is the looping track and the second is the one used for the
		// hurry-up one-shot.
		Component[] sources = music.GetComponentsInChildren(typeof(AudioSource));
		AudioSource track = (AudioSource)sources[0], hurry = (AudioSource)sources[1];
		Assert.True(track.isPlaying && track.loop);
		Host.Run(0.25f);
		// After about a quarter second of fade-in the volume sits near half, and after 0.55 s it
		// has reached full volume.
		Assert.InRange(track.volume, 0.4f, 0.6f);
		Host.Run(0.3f);
		Assert.Equal(1, track.volume);
		// Creating the message is enough to send it; a one-second fade-out brings the volume to 0
		// within 1.1 s.
		new MessageMusicFadeOut(1);
		Host.Run(1.1f);
		Assert.Equal(0, track.volume);
		new MessageMusicFadeIn(0.5f);
		Host.Run(0.6f);
		Assert.Equal(1, track.volume);
		// Muting drives the volume to 0 within a single frame, without a fade.
		Global.instance.muteMusic = true;
		Host.Step(1f / 60);
		Assert.Equal(0, track.volume);
		Global.instance.muteMusic = false;
		PlayerData.timerState = TimerState.Running;
		// Starting just above 60 seconds means the clock crosses 60 during the next 0.1 s run;
		// that raises the pitch to 1.25 and pauses the track for roughly a second. No hurry
		// one-shot plays in this case.
		PlayerData.timeLeft = 60.01f;
		Host.Run(0.1f);
		Assert.Equal(1.25f, track.pitch);
		Assert.False(track.isPlaying);
		Assert.Null(hurry.lastOneShot);
		Host.Run(0.9f);
		Assert.True(track.isPlaying);

		// A fresh scene starting at 50 seconds left checks the other branch: below 60 from the
		// start, the hurry clip is played as a one-shot.
		Scene.Build(() => { });
		PlayerData.timerState = TimerState.Running;
		PlayerData.timeLeft = 50;
		Scene.Get<GameMusic>("GameMusic").hurryUpClip = new AudioClip("hurry");
		Host.Run(0.1f);
		Assert.Equal("hurry", ((AudioSource)Scene.Get<GameMusic>("GameMusic").GetComponentsInChildren(typeof(AudioSource))[1]).lastOneShot.name);
	}

	[Fact]
	public void SoundsPlayByNameForLeversSpawnersAndRepeatingEnemies()
	{
		GameObject p = Scene.Beach();
		// A trigger placed on the player plays its sound by name on the first frame of overlap.
		Scene.Trigger<ActivationTrigger>(p.transform.position, Vector3.one).soundToPlay = "lever";
		Host.Step(1f / 60);
		Assert.Equal("lever", Scene.LastSound());
		Spawner spawner = Level.Add<Spawner>(Level.Obj("Spawner", new Vector3(30, 5, 0)));
		spawner.thingToSpawn = Host.Prefab(new GameObject("Thing")).transform;
		// With a half-second spawn time, a 1.1 s run is long enough for at least one spawn and its
		// sound.
		spawner.spawnTime = 0.5f;
		spawner.soundToPlay = "crabRepeat";
		Host.Run(1.1f);
		Assert.Equal("crabRepeat", Scene.LastSound());
		spawner.on = false;
		foreach (string enemy in new[] { "bat", "cronie", "ghost" })
		{
			RepeatingEnemySound noise = Level.Add<RepeatingEnemySound>(new GameObject(enemy));
			noise.enemyType = enemy;
			noise.delay = 0.5f;
			Host.Run(0.6f);
			// Bats and cronies play their own name plus Repeat, while a ghost is expected to play
			// crabRepeat instead.
			Assert.Equal(enemy == "ghost" ? "crabRepeat" : enemy + "Repeat", Scene.LastSound());
			UnityEngine.Object.Destroy(noise.gameObject);
		}
		Global.instance.muteSound = true;
		Host.Step(1f / 60);
		// The mute flag also reaches the background loop: 0 while muted, back to 1 one frame after
		// unmuting.
		Assert.Equal(0, GameSounds.instance.backgroundLoop.volume);
		Global.instance.muteSound = false;
		Host.Step(1f / 60);
		Assert.Equal(1, GameSounds.instance.backgroundLoop.volume);
	}

	[Fact]
	public void TracksCrossFadeByName()
	{
		TrackManager tracks = null;
		Scene.Build(() =>
		{
			tracks = Level.Add<TrackManager>(new GameObject("Audio"));
			tracks.tracks = new[] { Level.Add<AudioSource>(new GameObject("Quiet")), Level.Add<AudioSource>(new GameObject("Loud")), Level.Add<AudioSource>(new GameObject("Boss")) };
		});
		Host.Step(1f / 60);
		// Only the first track is audible at start; the others begin at volume 0.
		Assert.Equal(0, tracks.tracks[1].volume);
		tracks.Play("Loud", 2);
		Host.Run(1);
		// A 2-second cross-fade is about halfway after 1 s, so the target volume lies near 0.5,
		// which shows a linear ramp.
		Assert.InRange(tracks.tracks[1].volume, 0.45f, 0.55f);
		Host.Run(1.1f);
		Assert.Equal(0, tracks.tracks[0].volume);
		Assert.Equal(1, tracks.tracks[1].volume);
		tracks.Play("Boss", 1);
		Host.Run(1.1f);
		Assert.Equal(0, tracks.tracks[1].volume);
		Assert.Equal(1, tracks.tracks[2].volume);
		// Without a fade time the switch is instant: volumes are checked with no frame run in
		// between.
		tracks.Play("Quiet");
		Assert.Equal(1, tracks.tracks[0].volume);
		Assert.Equal(0, tracks.tracks[2].volume);
		// An unknown track name throws.
		Assert.Throws<Exception>(() => tracks.Play("Missing", 1));
	}

	[Fact]
	public void AWhileInsideTriggerOpensGatesMovesAndSwitchesThenUndoesOnExitOnce()
	{
		GameObject p = Scene.Beach();
		GameObject gate = Tweened("Gate", new Vector3(30, 0, 0), null);
		// The gate starts hidden; activation must both show it and raise it from y 0 to y 2.
		gate.renderer.enabled = false;
		Level.Add<Gate>(gate);
		MoveTo mover = Level.Add<MoveTo>(Tweened("Mover", new Vector3(30, 5, 0), null));
		mover.moves[0].moveTo = new Vector3(0, 3, 0);
		mover.moves[0].time = 0.5f;
		Switch lever = Level.Add<Switch>(Tweened("Switch", new Vector3(32, 5, 0), null));
		ActivationTrigger trigger = Scene.Trigger<ActivationTrigger>(new Vector3(0, 1, 0), new Vector3(2, 3, 1));
		trigger.mode = ActivationMode.OnWhileInTrigger;
		// The null entry is part of the setup, so the trigger has to pass over it and still reach
		// the targets after it.
		trigger.targets = new[] { gate.transform, null, mover.transform, lever.transform };
		Host.Run(2.1f);
		Assert.Equal(2, gate.transform.position.y, 3);
		Assert.True(gate.renderer.enabled);
		// The mover goes from y 5 to 8 by its (0, 3, 0) offset, and the lever swings to 290
		// degrees.
		Assert.Equal(8, mover.transform.position.y, 3);
		Assert.True(lever.on);
		Assert.Equal(290, lever.transform.rotation.eulerAngles.z, 1);
		Scene.Walk(1, 1.5f);
		// Leaving the trigger snaps the mover back to y 5 straight away; the lever takes up to a
		// second to return to 70 degrees and switch off.
		Assert.Equal(5, mover.transform.position.y, 3);
		Host.Run(1);
		Assert.False(lever.on);
		Assert.Equal(70, lever.transform.rotation.eulerAngles.z, 1);
		Scene.Walk(-1, 1.5f);
		// Walking back in does not fire the trigger again: the mover stays at 5 and its activation
		// count stays 0.
		Assert.Equal(5, mover.transform.position.y, 3);
		Assert.Equal(0, mover.activations);
		// With two moves, each Activate advances one step, so two activations end at the second
		// move's 90-degree rotation.
		mover.moves = new[] { mover.moves[0], new MoveToData { moveTo = new Vector3(0, 3, 0), rotateTo = new Vector3(0, 0, 90), time = 0.5f } };
		mover.Activate();
		Host.Run(0.6f);
		mover.Activate();
		Host.Run(0.6f);
		Assert.Equal(90, mover.transform.rotation.eulerAngles.z, 1);
		// Two Deactivate calls step back through both moves at once, restoring y 5 and 0 degrees
		// with no frame run.
		mover.Deactivate();
		mover.Deactivate();
		Assert.Equal(5, mover.transform.position.y, 3);
		Assert.Equal(0, mover.transform.rotation.eulerAngles.z, 1);
	}

	[Fact]
	public void BridgesClocksSpawnersAndShakesAnswerTheirTriggers()
	{
		GameObject p = Scene.Beach();
		GameObject clock = null;
		Switch lever = null;
		Host.Build(() =>
		{
			GameObject parts = new GameObject("ClockParts");
			foreach (string hand in new[] { "ClockHourHand", "ClockSecondHand", "ClockMinuteHand" }) Tweened(hand, Vector3.zero, parts.transform);
			clock = new GameObject("Clock");
			lever = Level.Add<Switch>(Tweened("Switch", Vector3.zero, null));
			lever.on = true;
			Level.Add<ClockManager>(clock).theSwitch = lever;
		});
		Poppable plank = Level.Poppable("Plank", new Vector3(-6, 3, 0), PopLayer.BG, PopLayer.MG);
		Bridge bridge = Level.Add<Bridge>(Tweened("Bridge", new Vector3(-10, 3, 0), null));
		bridge.trigger = plank;
		bridge.doMove = true;
		bridge.moveTime = 1;
		Host.Step(1f / 60);
		// The second hand's rotation is recorded after one frame so a later comparison can show it
		// keeps turning.
		Quaternion spun = GameObject.Find("ClockParts/ClockSecondHand").transform.rotation;
		Scene.Press("Pop");
		Host.Run(1.1f);
		// Popping the plank moves the bridge from x -10 to -5 and turns it to about 90 degrees
		// within its one-second move time.
		Assert.Equal(-5, bridge.transform.position.x, 2);
		Assert.InRange(bridge.transform.rotation.eulerAngles.z, 89, 92);
		Assert.NotEqual(spun, GameObject.Find("ClockParts/ClockSecondHand").transform.rotation);
		Scene.Press("Pop");
		Host.Run(2);
		// DeltaAngle maps a result such as 359 degrees to -1, so the range accepts the rotation
		// settling just under zero after the second pop sends the bridge back.
		Assert.InRange(Mathf.DeltaAngle(0, bridge.transform.rotation.eulerAngles.z), -2, 0);
		Assert.Equal(-10, bridge.transform.position.x, 2);

		clock.SendMessage("Activate");
		Host.Run(2.1f);
		// Two seconds after activation the hour hand stands at 180 degrees; by 13 s the clock has
		// switched its lever off and the hand has moved on.
		Assert.Equal(180, GameObject.Find("ClockParts/ClockHourHand").transform.rotation.eulerAngles.z, 1);
		Host.Run(11);
		Assert.False(lever.on);
		Assert.NotEqual(180, GameObject.Find("ClockParts/ClockHourHand").transform.rotation.eulerAngles.z, 1);

		Spawner spawner = Level.Add<Spawner>(new GameObject("Spawner"));
		CameraShake shake = Level.Add<CameraShake>(new GameObject("Shake"));
		shake.cam = Camera.main;
		shake.shakeTime = 1;
		ActivationTrigger trigger = Scene.Trigger<ActivationTrigger>(p.transform.position, Vector3.one);
		// A Deactivate-mode trigger switches the spawner off, while the Custom trigger sends the
		// named message to the shake.
		trigger.mode = ActivationMode.Deactivate;
		trigger.targets = new[] { spawner.transform };
		ActivationTrigger custom = Scene.Trigger<ActivationTrigger>(p.transform.position, Vector3.one);
		custom.mode = ActivationMode.Custom;
		custom.customMessage = "Activate";
		custom.targets = new[] { shake.transform };
		Host.Run(0.5f);
		Assert.False(spawner.on);
		TrackAxis track = (TrackAxis)Camera.main.GetComponent(typeof(TrackAxis));
		Assert.NotEqual(Vector3.zero, track.shakeOffset);
		// While shaking, the camera's offset is nonzero and its x stays within one unit; it
		// returns to exactly zero once the one-second shake time is over.
		Assert.InRange(track.shakeOffset.x, -1, 1);
		Host.Run(0.6f);
		Assert.Equal(Vector3.zero, track.shakeOffset);
		// Sending Activate directly restarts the same one-second shake: still active at 0.9 s,
		// finished by 1.1 s.
		shake.SendMessage("Activate");
		Host.Run(0.9f);
		Assert.NotEqual(Vector3.zero, track.shakeOffset);
		Host.Run(0.2f);
		Assert.Equal(Vector3.zero, track.shakeOffset);
	}

	[Fact]
	public void ButtonsReportClicksWhileThePointerIsOverThem()
	{
		Clicks clicks = null;
		TriggerButtonSimple button = null;
		Scene.Build(() =>
		{
			Level.Obj("Main Camera", new Vector3(0, 0, -10), typeof(Camera)).tag = "MainCamera";
			GameObject menu = new GameObject("Menu");
			clicks = Level.Add<Clicks>(menu);
			GameObject go = Level.Obj("Button", Vector3.zero);
			go.transform.parent = menu.transform;
			// The button needs a box collider for the pointer test; the camera sits 10 units back
			// along z so the box is in front of it.
			Level.Box(go, Vector3.one, false);
			button = Level.Add<TriggerButtonSimple>(go);
		});
		Input.mousePosition = new Vector3(512, 384, 0);
		Host.Step(1f / 60);
		Scene.Press("Fire1");
		Assert.Equal(1, clicks.count);
		// With onDown off the click is counted on release rather than on press, so holding the
		// button adds nothing and letting go brings the count to 2.
		button.onDown = false;
		Input.SetButton("Fire1", true);
		Host.Step(1f / 60);
		Assert.Equal(1, clicks.count);
		Input.SetButton("Fire1", false);
		Host.Step(1f / 60);
		Assert.Equal(2, clicks.count);
		Input.mousePosition = new Vector3(0, 0, 0);
		Host.Step(1f / 60);
		// With the pointer moved to the screen corner, away from the button, a press adds no
		// click.
		Scene.Press("Fire1");
		Assert.Equal(2, clicks.count);
	}

	[Fact]
	public void WalkersWalkTurnAtWallsFallToTheGroundAndPopThemselves()
	{
		Scene.Beach();
		GameObject crab = GameObject.Find("Crab");
		BasicWalker walker = (BasicWalker)crab.GetComponent(typeof(BasicWalker));
		// The crab starts facing with negative x scale; after it turns, dir becomes -1 and the
		// scale flips positive.
		Assert.True(crab.transform.localScale.x < 0);
		walker.walkSpeed = 4;
		Host.Run(3);
		Assert.Equal(-1, walker.dir);
		Assert.True(crab.transform.localScale.x > 0);
		// At walk speed 4 over 3 s the crab reaches a wall, turns back and ends between x 15 and
		// 19.
		Assert.InRange(crab.transform.position.x, 15, 19);
		crab.transform.position = new Vector3(10, 5, 0);
		Host.Run(0.5f);
		// Dropped from y 5, the crab lands on the ground within half a second.
		Assert.InRange(crab.transform.position.y, 0.2f, 0.5f);
		walker.popSelfDelay = 0.5f;
		Host.Run(0.6f);
		// After its self-pop delay the crab moves to the BG layer and stops walking, so its x no
		// longer changes.
		Assert.Equal(PopLayer.BG, ((Poppable)crab.GetComponent(typeof(Poppable))).GetCurrentPopLayer());
		float x = crab.transform.position.x;
		Host.Run(0.3f);
		Assert.Equal(x, crab.transform.position.x);
	}

	[Fact]
	public void SpawnersFillTheirSlotsUpToTheirTotalAndRefillWhenOneDies()
	{
		Spawner spawner = null;
		Scene.Build(() =>
		{
			spawner = Level.Add<Spawner>(new GameObject("Spawner"));
			spawner.thingToSpawn = Host.Prefab(new GameObject("Bat", typeof(Tweener))).transform;
			spawner.spawns = new Transform[2];
			spawner.spawnTime = 1;
			spawner.totalSpawns = 3;
		});
		Host.Run(1.1f);
		// With one-second spawn time the first slot fills first and the second stays empty until a
		// later spawn.
		Assert.True(spawner.spawns[0] && !spawner.spawns[1]);
		Host.Run(2);
		Assert.True(spawner.spawns[1]);
		Host.Run(2);
		GameObject dead = spawner.spawns[0].gameObject;
		dead.SendMessage("Die");
		// Sending Die and then destroying the object frees slot 0, which the next spawn refills.
		UnityEngine.Object.Destroy(dead);
		Assert.Null(spawner.spawns[0]);
		Host.Run(1.1f);
		Assert.True(spawner.spawns[0]);
		// The three allowed spawns are now used up, so totalSpawns reads 0 and the slot freed by
		// the next death stays empty.
		Assert.Equal(0, spawner.totalSpawns);
		spawner.spawns[1].SendMessage("Die");
		Host.Run(3);
		Assert.Null(spawner.spawns[1]);
	}

	[Fact]
	public void ProjectilesFlyersAndPushedBoxesMove()
	{
		Scene.Build(() =>
		{
			Projectile shot = Level.Add<Projectile>(Level.Obj("Shot", Vector3.zero));
			shot.target = Level.Obj("Target", new Vector3(3, 4, 0)).transform;
			Level.Add<FlyerInterpolate>(Level.Obj("Flyer", new Vector3(0, 1, 0), typeof(Renderer)));
			Level.Add<EnemyMustacheBox>(Level.Obj("Mustache", new Vector3(0, 10, 0), typeof(Rigidbody))).rigidbody.useGravity = false;
			Level.Add<ControlBox>(Level.Obj("Box", new Vector3(0, 20, 0), typeof(Rigidbody))).rigidbody.useGravity = false;
		});
		Input.SetAxis("Horizontal", 1);
		Host.Run(1);
		// The expected point is the unit direction to (3, 4), which is (0.6, 0.8), times 2 units
		// per frame over 60 frames of the one-second run.
		Assert.True(Vector3.Distance(new Vector3(0.6f, 0.8f, 0) * 2 * 60, GameObject.Find("Shot").transform.position) < 0.01f);
		// The flyer goes from y 1 up to 3 in the first second and back to 1 in the next.
		Assert.Equal(3, GameObject.Find("Flyer").transform.position.y, 2);
		Host.Run(1);
		Assert.Equal(1, GameObject.Find("Flyer").transform.position.y, 2);
		Assert.NotEqual(new Vector3(0, 10, 0), GameObject.Find("Mustache").transform.position);
		// Holding Horizontal at 1 pushes the box to between x 2.5 and 4 over two seconds.
		Assert.InRange(GameObject.Find("Box").transform.position.x, 2.5f, 4);
	}

	[Fact]
	public void TheClockBossRisesWithItsMusicThenOpensAndClosesItsMouthAndFiresGears()
	{
		GameObject player = null;
		ClockBoss boss = null;
		Scene.Build(() =>
		{
			player = Level.Player(new Vector3(0, 0.8f, 0), Level.Effect());
			GameObject cam = Level.Camera(player);
			GameObject audio = new GameObject("Audio");
			audio.transform.parent = cam.transform;
			TrackManager tracks = Level.Add<TrackManager>(audio);
			tracks.tracks = new[] { Level.Add<AudioSource>(new GameObject("Quiet")), Level.Add<AudioSource>(new GameObject("Loud")) };
			Level.Box(Level.Obj("Ground", new Vector3(0, -0.5f, 0)), new Vector3(40, 1, 1), false);
			Tweened("DestroQuad", new Vector3(0, 5, 0), null);
			GameObject monster = Tweened("Clock Monster", new Vector3(0, -40, 0), null);
			foreach (string part in new[] { "Mouthpiece1", "Mouthpiece2", "GearPanel1", "GearPanel2" }) Tweened(part, Vector3.zero, monster.transform);
			GameObject chronie = Level.Obj("ChronieTrigger", Vector3.zero);
			chronie.transform.parent = monster.transform;
			Level.Add<ActivationTrigger>(chronie).enabled = false;
			boss = Level.Add<ClockBoss>(monster);
			boss.gearTemplate = Host.Prefab(new GameObject("Gear")).transform;
			Level.Add<Wiggle>(Tweened("ClockMonsterSaw", Vector3.zero, null)).enabled = false;
			Level.Add<ClockBossInit>(new GameObject("Init"));
		});
		Host.Run(1);
		// Init starts the boss sequence a second into the scene.
		GameObject.Find("Init").SendMessage("Activate");
		Host.Run(1.1f);
		// DestroQuad drops by 10 units, and Mouthpiece1 is still at its starting world y of 0.
		Assert.Equal(-5, GameObject.Find("DestroQuad").transform.position.y, 2);
		Assert.Equal(0, GameObject.Find("Mouthpiece1").transform.position.y, 2);
		Host.Run(0.2f);
		PlatformerController pc = (PlatformerController)player.GetComponent(typeof(PlatformerController));
		// The player loses control while the boss rises from y -40 to 0 with the loud track fading
		// in; the boss trigger, saw and control all come back on when the rise is done.
		Assert.False(pc.enabled);
		Host.Run(6);
		Assert.Equal(0, GameObject.Find("Clock Monster").transform.position.y, 2);
		Assert.Equal(1, Scene.Get<AudioSource>("Loud").volume, 1);
		Assert.True(pc.enabled);
		Assert.True(Scene.Get<ActivationTrigger>("Clock Monster/ChronieTrigger").enabled);
		Assert.True(Scene.Get<Wiggle>("ClockMonsterSaw").enabled);
		Host.Run(0.5f);
		// Mouthpiece1 has risen 40 with the boss, and the opening mouth lowers it by 1.25; by 3.6
		// s later it has closed back to 40.
		Assert.Equal(40 - 1.25f, GameObject.Find("Mouthpiece1").transform.position.y, 2);
		Host.Run(3.6f);
		Assert.Equal(40, GameObject.Find("Mouthpiece1").transform.position.y, 2);
		boss.StartCoroutine(boss.FireGears());
		Host.Run(0.6f);
		// FireGears spawns two gear clones within 0.6 s, and the gear panel is back at y 40 a
		// second later.
		Assert.Equal(2, Scene.CountNamed("Gear(Clone)"));
		Host.Run(1);
		Assert.Equal(40, GameObject.Find("GearPanel1").transform.position.y, 2);
	}

	[Fact]
	public void TheLifeboatHoldsThePlayerThroughHitsAndTheLighthouseExplodes()
	{
		GameObject player = null;
		LifeboatController boat = null;
		WaterObstacles water = null;
		Scene.Build(() =>
		{
			player = Level.Player(new Vector3(0, 1.8f, 0), Level.Effect());
			Level.Camera(player);
			GameObject hull = Tweened("Lifeboat", new Vector3(0, 0.5f, 0), null);
			hull.tag = "Lifeboat";
			Level.Box(hull, new Vector3(4, 1, 1), false);
			Level.Add<Poppable>(hull).inPopLayer = PopLayer.MG;
			boat = Level.Add<LifeboatController>(hull);
			boat.ridingMover = Tweened("Rider", Vector3.zero, null).transform;
			boat.mastHolder = Tweened("Mast", Vector3.zero, null).transform;
			boat.thePlayer = (PlatformerController)player.GetComponent(typeof(PlatformerController));
			boat.xBoundLower = Level.Obj("Left", new Vector3(-1.5f, 0, 0)).transform;
			boat.xBoundUpper = Level.Obj("Right", new Vector3(1.5f, 0, 0)).transform;
			boat.yBoundLower = Level.Obj("Bottom", new Vector3(0, 0, 0)).transform;
			boat.waterObstacles = water = Level.Add<WaterObstacles>(new GameObject("Water"));
		});
		Host.Run(1);
		// The water obstacles scroll to x -0.5 during the first second.
		Assert.Equal(-0.5f, water.transform.position.x, 2);
		Scene.Walk(1, 1);
		// The player's walk stops at 1.5, the boat's upper x bound.
		Assert.Equal(1.5f, player.transform.position.x, 3);
		Vector3 offset = player.transform.position - boat.transform.position;
		WaterObstacleHit obstacle = Scene.Trigger<WaterObstacleHit>(boat.transform.position, Vector3.one);
		Host.Run(0.5f);
		UnityEngine.Object.Destroy(obstacle.gameObject);
		Assert.False(boat.thePlayer.canControl);
		Assert.True(boat.transform.position.y > 5);
		// A hit throws the boat above y 5 and takes control away, while the player keeps the same
		// offset from the boat.
		Assert.Equal(offset, player.transform.position - boat.transform.position);
		Host.Run(0.6f);
		Assert.True(boat.thePlayer.canControl);
		Host.Run(2);
		// Control returns within 1.1 s of the hit and the boat settles back to y 0.5 two seconds
		// later.
		Assert.Equal(0.5f, boat.transform.position.y, 2);

		GameObject lighthouse = Level.Obj("Lighthouse", new Vector3(0, 10, 0));
		LighthouseExplode explode = null;
		Host.Build(() =>
		{
			explode = Scene.Trigger<LighthouseExplode>(boat.transform.position, Vector3.one);
			Tweened("Debris", Vector3.zero, explode.transform);
			explode.lighthouse = lighthouse.transform;
			explode.lightObject = Level.Obj("Light", Vector3.zero, typeof(Light)).transform;
			explode.explosionEffect = Level.Effect();
			explode.lifeboat = boat;
		});
		Host.Run(0.1f);
		// The explosion trigger on the boat deactivates the lighthouse, keeps its debris, spawns
		// the effect, and within a second rotates the mast to 90 degrees.
		Assert.False(lighthouse.activeInHierarchy);
		Assert.True(GameObject.Find("Debris"));
		Assert.True(GameObject.Find("Effect(Clone)"));
		Host.Run(1);
		Assert.Equal(90, boat.mastHolder.rotation.eulerAngles.z, 1);

		Scene.Trigger<WaterObstacleFinalHit>(boat.transform.position, Vector3.one);
		Host.Run(0.5f);
		// The final hit sets the water scroll speed to 0.95, makes the boat unpoppable, takes
		// control away and lifts the boat above y 8.
		Assert.Equal(0.95f, water.scrollSpeed, 3);
		Assert.False(((Poppable)boat.GetComponent(typeof(Poppable))).canPop);
		Assert.False(boat.thePlayer.canControl);
		Assert.True(boat.transform.position.y > 8);
	}

	[Fact]
	public void CannonballsFlyAndSpawnEffectsOnTheirTriggers()
	{
		GameObject ball = null;
		Scene.Build(() =>
		{
			ball = Level.Obj("Ball", Vector3.zero, typeof(Tweener), typeof(Renderer));
			Level.Box(ball, Vector3.one, true);
			Level.Add<CannonBall>(ball).totalTime = 1;
			Level.Add<CannonballEffect>(ball).spawnEffect = Level.Effect();
			// The splash trigger sits at z 10 on the ball's path, tagged so the ball spawns its
			// effect on contact.
			Level.Box(Level.Obj("Splash", new Vector3(0, 1, 10)), Vector3.one, true).tag = "EffectTrigger";
		});
		Host.Run(0.55f);
		Assert.True(GameObject.Find("Effect(Clone)"));
		// About halfway through its one-second flight the ball hits the splash trigger and spawns
		// the effect a little before z 10.
		Assert.InRange(GameObject.Find("Effect(Clone)").transform.position.z, 7.5f, 9.5f);
		Host.Run(0.5f);
		// After the full flight time the ball rests at exactly (0, 2, 20).
		Assert.Equal(new Vector3(0, 2, 20), ball.transform.position);
	}
}
