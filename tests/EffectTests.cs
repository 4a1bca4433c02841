/*
 * Exercises the sprite, light, camera, tween, texture and stereo scripts. Each test builds a small
 * scene inside a Scene.Build or Host.Build callback, then advances simulated time with Host.Step
 * for one frame or Host.Run for a span. It then checks transforms, material offsets, scales and
 * colors, RenderSettings.ambientLight or TextMesh text. Input reaches the scripts through the
 * Input stub: SetAxis and SetKey hold a value until it is changed, and Scene.Press is used for
 * button presses. Most expected numbers are the halfway point or end point of a timed change,
 * checked with a precision argument or a range where frame steps blur the exact value.
 */
using System;
using UnityEngine;
using Xunit;

// Jobs 2 and 19 to 25: sprite animation, moon and light, camera, tweening and motion, texture and
// screen effects, stereo 3D, the player name, the input check.
public class EffectTests
{
	/// <summary>
	/// Adds a Renderer only when the object built by Level.Obj has none, because most scripts under
	/// test read or write renderer.material; a caller that already listed a renderer type is left
	/// as it is.
	/// </summary>
	static GameObject Thing(string name, Vector3 position, params Type[] components)
	{
		GameObject go = Level.Obj(name, position, components);
		if (!go.renderer) Level.Add<Renderer>(go);
		return go;
	}

	/// <summary>
	/// A scene with no objects, for checks that only need the clock that Host.Step advances.
	/// </summary>
	static void Empty() { Scene.Build(() => { }); }

	[Fact]
	public void SpriteSheetsStepTheirCellsLoopAndStop()
	{
		AnimationManager2D anim = null;
		Scene.Build(() =>
		{
			anim = Level.Add<AnimationManager2D>(Thing("Sprite", Vector3.zero));
			// Idle uses the default start cell and Run starts at column 1, row 1. Timed sets fps
			// to 0 so its frames follow frameTimings. The anim2dtest object added next cycles
			// through these three on Fire1.
			anim.animations = new[] { new AnimationData { animName = "Idle" }, new AnimationData { animName = "Run", colNumber = 1, rowNumber = 1 }, new AnimationData { animName = "Timed", fps = 0, frameTimings = new[] { 0.5f, 0.5f } } };
			Level.Add<anim2dtest>(new GameObject("Test")).target = anim.transform;
		});
		// A texture scale of 0.25 on both axes means four columns and four rows of cells. So
		// Idle's frame 2 on the top row sits at x 2 * 0.25 = 0.5 and y 1 - 0.25 = 0.75.
		Host.Run(0.25f);
		Assert.Equal(2, anim.currFrame);
		Assert.Equal(new Vector2(0.5f, 0.75f), anim.renderer.material.mainTextureOffset);
		Assert.Equal(new Vector2(0.25f, 0.25f), anim.renderer.material.mainTextureScale);
		anim.PlayAnimation("Run", false, 1);
		Host.Run(0.5f);
		// Run's cells are counted from column 1, so the shown cell is one past currFrame. With
		// currFrame 2 the cell is 3, giving x 3 % 4 * 0.25 = 0.75 and y 0.75 - (3 / 4 + 1) * 0.25
		// = 0.5, with integer division.
		int cell = anim.currFrame + 1;
		Assert.Equal(new Vector2(cell % 4 * 0.25f, 0.75f - (cell / 4 + 1) * 0.25f), anim.animations[1].offset);
		Assert.True(anim.IsAnimating("Run"));
		// Played without looping, Run is expected to have stopped by now and to rest on its last
		// frame, 3.
		Host.Run(0.6f);
		Assert.False(anim.IsAnimating("Run"));
		Assert.Equal(3, anim.currFrame);
		// A queued Idle takes over once this non-looping Run ends.
		anim.PlayAnimation("Run", false, 0);
		anim.QueueAnimation("Idle");
		Host.Run(0.6f);
		Assert.True(anim.IsAnimating("Idle"));
		// Playing Idle still reports queuedAnimation 0, Idle's index in animations; StopAnimation
		// clears it to -1.
		anim.PlayAnimation("Idle", true);
		Assert.Equal(0, anim.queuedAnimation);
		anim.StopAnimation();
		Assert.Equal(-1, anim.queuedAnimation);
		// An animation name that is not in animations throws.
		Assert.Throws<Exception>(() => anim.PlayAnimation("Swim"));
		// Timed has fps 0 and no totalCells yet, so the next frame throws. Once totalCells is 2 it
		// plays, and since its first frame lasts 0.5 seconds it is on frame 1 at 0.55 seconds.
		anim.PlayAnimation("Timed");
		Assert.Throws<Exception>(() => Host.Step(1f / 60));
		anim.animations[2].totalCells = 2;
		Host.Run(0.55f);
		Assert.Equal(1, anim.currFrame);
		// Each Fire1 press moves to the next animation. Starting from Timed it wraps to Idle, then
		// goes through Run and Timed back to Idle.
		foreach (string name in new[] { "Idle", "Run", "Timed", "Idle" })
		{
			Scene.Press("Fire1");
			Assert.Equal(name, anim.GetCurrentAnimationName());
		}
	}

	[Fact]
	public void RandomAnimationFramesStartTheClipSomewhereAlongIt()
	{
		Animation animation = null;
		Scene.Build(() =>
		{
			animation = Level.Add<Animation>(new GameObject("Waves"));
			// The clip is only named; the Animation stub makes a state for any name it is asked
			// for, so the test can read it back.
			Level.Add<RandomAnimationFrame>(animation.gameObject).clip = new AnimationClip { name = "waves" };
		});
		// One frame is enough to start the clip at a time inside 0 to 1; a nonzero value shows it
		// did not begin at the start.
		Host.Step(1f / 60);
		Assert.True(animation.isPlaying);
		Assert.InRange(animation["waves"].normalizedTime, 0, 1);
		Assert.NotEqual(0, animation["waves"].normalizedTime);
	}

	[Fact]
	public void TheMoonBobsFliesOffAndFliesBackInWithTheAmbientLight()
	{
		Moon moon = null;
		Scene.Build(() =>
		{
			moon = Level.Add<Moon>(Thing("Moon", new Vector3(0, 10, 0)));
			moon.transform.parent = Level.Obj("Sky", new Vector3(0, 100, 0)).transform;
			moon.myLight = Level.Add<Light>(new GameObject("MoonLight"));
		});
		// Starting from white makes the dimming during the fly-off show up in ambientLight.
		RenderSettings.ambientLight = new Color(1, 1, 1);
		// After 2 seconds idle, the moon placed at y 10 is expected at y 5.
		Host.Run(2);
		Assert.Equal(5, moon.transform.position.y, 1);
		// The second argument acts as a priority here: Laugh at 0.5 is expected not to replace
		// FlyOffTop at 1.
		moon.HintState(MoonState.FlyOffTop, 1);
		moon.HintState(MoonState.Laugh, 0.5f);
		Assert.Equal(MoonState.FlyOffTop, moon.currentState);
		// Flying off takes the moon to y 65 and dims ambient green from 1 to 0.4.
		Host.Run(2.05f);
		Assert.Equal(65, moon.transform.position.y, 1);
		Assert.Equal(0.4f, RenderSettings.ambientLight.g, 2);
		// Flying back in lifts the light again. Partway through, blue is between 0.4 and 0.9.
		// After 5.1 seconds red is back at 1, the moon's own light is off and the state is Idle.
		moon.HintState(MoonState.FlyInBoatIntro, 1);
		Host.Run(4);
		Assert.InRange(RenderSettings.ambientLight.b, 0.4f, 0.9f);
		Host.Run(1.1f);
		Assert.Equal(1, RenderSettings.ambientLight.r, 2);
		Assert.False(moon.myLight.enabled);
		Assert.Equal(MoonState.Idle, moon.currentState);
		// Idle once more, the moon is expected to settle at y 60.
		Host.Run(2);
		Assert.Equal(60, moon.transform.position.y, 1);
	}

	[Fact]
	public void MoonTriggersCueTheMoonOnceThePlayerEnters()
	{
		GameObject p = Scene.Beach();
		Moon moon = null;
		MoonMover mover = null;
		Animation well = null;
		AnimationManager2D girl = null;
		Host.Build(() =>
		{
			moon = Level.Add<Moon>(Thing("Moon", new Vector3(0, 10, 0)));
			mover = Level.Add<MoonMover>(Thing("MoonMover", new Vector3(0, 20, 0)));
			well = Level.Add<Animation>(new GameObject("MoonDown"));
			// Asking for down registers that state in the Animation stub, so the trigger can set
			// its speed and the test can read it back.
			AnimationState down = well["down"];
			GameObject moonGirl = Thing("MoonGirl", Vector3.zero);
			// Only the Moon tag ties this sprite to TriggerMoonGirlAnimation, which is handed just
			// the animation name.
			moonGirl.tag = "Moon";
			girl = Level.Add<AnimationManager2D>(moonGirl);
			girl.animations = new[] { new AnimationData { animName = "Idle" }, new AnimationData { animName = "trans" } };
			// All four triggers share one box at x 4, so one walk to the right enters every one of
			// them.
			Vector3 at = new Vector3(4, 1, 0);
			TriggerMoon cue = Scene.Trigger<TriggerMoon>(at, new Vector3(1, 3, 1));
			cue.moon = moon;
			cue.moonState = MoonState.FlyOffTop;
			Scene.Trigger<TriggerMoonDownBeach1>(at, new Vector3(1, 3, 1)).moonMover = mover;
			Scene.Trigger<TriggerMoonDownWell>(at, new Vector3(1, 3, 1)).moonDown = well;
			Scene.Trigger<TriggerMoonGirlAnimation>(at, new Vector3(1, 3, 1)).anim = "trans";
		});
		// Before the player arrives, the mover is expected up at 70, 50 above where it was placed,
		// and the well object inactive.
		Host.Step(1f / 60);
		Assert.Equal(70, mover.transform.position.y);
		Assert.False(well.gameObject.activeInHierarchy);
		// Walking right for 1.4 seconds carries the player into the shared trigger box.
		Scene.Walk(1, 1.4f);
		Assert.Equal(MoonState.FlyOffTop, moon.currentState);
		Assert.True(well.gameObject.activeInHierarchy && well.isPlaying);
		// The trigger is expected to play the well's down state at half speed.
		Assert.Equal(0.5f, well["down"].speed);
		Assert.Equal("trans", girl.GetCurrentAnimationName());
		// Within 3 seconds the mover comes back down to its placed height of 20.
		Host.Run(3);
		Assert.Equal(20, mover.transform.position.y, 2);
	}

	[Fact]
	public void AmbientLightFadesInAndIsRestoredAcrossATrigger()
	{
		Scene.Build(() => Level.Add<FadeInOnStart>(new GameObject("FadeIn")));
		// The fade-in is expected halfway, green near 0.5, at 0.25 seconds, and fully white by
		// 0.55.
		Host.Run(0.25f);
		Assert.Equal(0.5f, RenderSettings.ambientLight.g, 1);
		Host.Run(0.3f);
		Assert.Equal(new Color(1, 1, 1), RenderSettings.ambientLight);

		GameObject p = Scene.Beach();
		// Dark ambient light is set before the player reaches the restore trigger.
		RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f);
		Scene.Trigger<TriggerRestoreAmbientLight>(new Vector3(6, 1, 0), new Vector3(10, 3, 1));
		Host.Step(1f / 60);
		// The frame on which the player crosses x 6 depends on walking speed. So red is checked
		// against a range: the restore has begun its way from 0.2 toward 1.
		Input.SetAxis("Horizontal", 1);
		while (p.transform.position.x < 6) Host.Step(1f / 60);
		Assert.InRange(RenderSettings.ambientLight.r, 0.58f, 0.64f);
		// Two seconds later the restore has finished.
		Host.Run(2);
		Assert.Equal(1, RenderSettings.ambientLight.b, 3);
		// Once done, the trigger no longer writes ambientLight, so a value set here survives the
		// next frame.
		RenderSettings.ambientLight = new Color(0.3f, 0.3f, 0.3f);
		Host.Step(1f / 60);
		Assert.Equal(0.3f, RenderSettings.ambientLight.r);
	}

	[Fact]
	public void TheCameraFollowsLeadsShakesAndStaysInsideItsBox()
	{
		GameObject p = Scene.Beach();
		Transform cam = Camera.main.transform;
		TrackAxis track = (TrackAxis)cam.GetComponent(typeof(TrackAxis));
		// The camera starts one unit above the player.
		Assert.Equal(p.transform.position.y + 1, cam.position.y, 1);
		// While walking, the camera trails by 0.3 to 1.5 units, then catches up fully after 3
		// seconds of standing.
		Scene.Walk(1, 1);
		Assert.InRange(p.transform.position.x - cam.position.x, 0.3f, 1.5f);
		Host.Run(3);
		Assert.Equal(p.transform.position.x, cam.position.x, 2);
		// With leadPlayer on, the camera runs 2.1 to 2.4 units ahead. shakeOffset adds 2 to the
		// height, so y is the player's plus 1 plus 2.
		track.leadPlayer = true;
		track.shakeOffset = new Vector3(0, 2, 0);
		Input.SetAxis("Horizontal", 1);
		Host.Run(3);
		Assert.InRange(cam.position.x - p.transform.position.x, 2.1f, 2.4f);
		Assert.Equal(p.transform.position.y + 3, cam.position.y, 1);
		// The offset trigger sits one unit ahead of the still-walking player and replaces the
		// offset with (0, 4, 0).
		TriggerCameraOffsetChange change = Scene.Trigger<TriggerCameraOffsetChange>(p.transform.position + new Vector3(1, 0, 0), new Vector3(1, 3, 1));
		change.trackAxisCamera = track;
		change.newOffset = new Vector3(0, 4, 0);
		// A 10-unit box centered at x 5 spans x 0 to 10 and y -5 to 5. So ConstrainCamera is
		// expected to hold the camera at x 10 and y 5.
		GameObject bounds = Level.Obj("Bounds", new Vector3(5, 0, 0));
		Level.Box(bounds, new Vector3(10, 10, 10), false);
		Level.Add<ConstrainCamera>(bounds);
		Host.Run(1);
		Assert.Equal(new Vector3(0, 4, 0), track.offset);
		Assert.Equal(10, cam.position.x, 3);
		Assert.Equal(5, cam.position.y, 3);
	}

	[Fact]
	public void CameraHelpersClipZoomSnapFaceAndLook()
	{
		GameObject clip = null, cam = null, dof = null, billboard = null, looker = null;
		Scene.Build(() =>
		{
			cam = Level.Obj("Main Camera", new Vector3(0, 0, -10), typeof(Camera));
			cam.tag = "MainCamera";
			// The camera is rolled 30 degrees, which the billboard is expected to copy.
			cam.transform.rotation = Quaternion.Euler(0, 0, 30);
			Level.Add<TweenerCamera>(cam);
			Level.Add<LerpFOV>(cam);
			// The area collider is centered at x 1 and stretched twice in x, so its size 4 covers
			// 8 units, from -3 to 5. Its y spans -1 to 1 and its z -3 to 3.
			clip = Level.Obj("Clipped", new Vector3(10, -10, 10));
			ClipPositionToBoxCollider clipper = Level.Add<ClipPositionToBoxCollider>(clip);
			clipper.boxCollider = Level.Add<BoxCollider>(Level.Obj("Area", new Vector3(1, 0, 0)));
			clipper.boxCollider.transform.localScale = new Vector3(2, 1, 1);
			clipper.boxCollider.size = new Vector3(4, 2, 6);
			dof = Level.Obj("Dof", new Vector3(0, 7, 7));
			// TrackAxisDOF is expected to take only the target's x, moving (0, 7, 7) to (5, 7, 7).
			TrackAxisDOF snap = Level.Add<TrackAxisDOF>(dof);
			snap.target = Level.Obj("Target", new Vector3(5, 5, 5)).transform;
			billboard = Level.Obj("Billboard", Vector3.zero);
			// A one-shot billboard faces the camera once and then removes its own component.
			Level.Add<CameraFacingBillboard>(billboard).oneShot = true;
			looker = Level.Obj("Looker", Vector3.zero);
			Level.Add<LookAt>(looker).target = snap.target;
		});
		// The fov tweener reports 60, the Camera stub's default field of view, before anything
		// moves it.
		Assert.Equal(60, ((TweenerCamera)cam.GetComponent(typeof(TweenerCamera))).fov.GetValue());
		((LerpFOV)cam.GetComponent(typeof(LerpFOV))).Lerp(30, 1, Ease.None);
		// LerpFOV goes from 60 to 30 over one second, so it is near 45 at half time.
		Host.Run(0.5f);
		Assert.Equal(45, cam.camera.fieldOfView, 0);
		Host.Run(0.6f);
		Assert.Equal(30, cam.camera.fieldOfView);
		((TweenerCamera)cam.GetComponent(typeof(TweenerCamera))).fov.MoveTo(50, 0.5f);
		// 55 is halfway from 60 to 50. So this move starts from the tweener's own value, not from
		// the 30 that LerpFOV left on the camera.
		Host.Run(0.25f);
		Assert.Equal(55, cam.camera.fieldOfView, 0);
		Host.Run(0.3f);
		Assert.Equal(50, cam.camera.fieldOfView);
		// With useZ off only x and y are clipped: x from 10 to 5 and y from -10 to -1, with z left
		// at 10.
		Assert.Equal(new Vector3(5, -1, 10), clip.transform.position);
		((ClipPositionToBoxCollider)clip.GetComponent(typeof(ClipPositionToBoxCollider))).useZ = true;
		// With useZ on, x is expected clipped to -3 and z to 3, while y stays at -10.
		clip.transform.position = new Vector3(-10, -10, 10);
		Host.Step(1f / 60);
		Assert.Equal(new Vector3(-3, -10, 3), clip.transform.position);
		Assert.Equal(new Vector3(5, 7, 7), dof.transform.position);
		Assert.Equal(30, billboard.transform.rotation.eulerAngles.z, 2);
		Assert.Null(billboard.GetComponent(typeof(CameraFacingBillboard)));
		// The looker at the origin faces the target at (5, 5, 5), so its forward vector matches
		// that direction normalized.
		Vector3 facing = looker.transform.rotation * Vector3.forward;
		Assert.True(Vector3.Distance(new Vector3(5, 5, 5).normalized, facing) < 1e-3f);
	}

	[Fact]
	public void TweenersMoveRotateAndFadeWithLoopsAxesLocalSpaceAndSpeed()
	{
		Tweener t = null, local = null;
		Scene.Build(() =>
		{
			t = Level.Add<Tweener>(Thing("Tweened", Vector3.zero));
			GameObject parent = Level.Obj("Parent", new Vector3(100, 0, 0));
			local = Level.Add<Tweener>(Thing("Local", new Vector3(100, 0, 0)));
			local.transform.parent = parent.transform;
		});
		Host.Step(1f / 60);
		// Position, rotation and alpha run together over one second. At 0.5 seconds each is
		// halfway: x 5, 45 degrees and alpha 0.5.
		t.MoveTo(new Vector3(10, 0, 0), 1);
		t.RotateTo(Quaternion.Euler(0, 0, 90), 1, Ease.None);
		t.alpha.SetValue(1);
		t.alpha.MoveTo(0, 1);
		Host.Run(0.5f);
		Assert.Equal(5, t.transform.position.x, 1);
		Assert.Equal(45, t.transform.rotation.eulerAngles.z, 0);
		Assert.Equal(0.5f, t.renderer.material.color.a, 1);
		Host.Run(0.55f);
		Assert.Equal(new Vector3(10, 0, 0), t.transform.position);
		Assert.Equal(90, t.transform.rotation.eulerAngles.z, 2);
		Assert.Equal(0, t.renderer.material.color.a);
		Assert.False(t.IsMoving() || t.IsRotating());

		// With axis X the loop drives only x, so the target's y of 50 is ignored and a y set by
		// hand mid-loop stays at 3.
		t.axis = Axis.X;
		t.MoveToLoop(new Vector3(20, 50, 0), 1, Ease.None, 1);
		Host.Run(0.5f);
		t.transform.position = new Vector3(t.transform.position.x, 3, 0);
		Host.Run(0.5f);
		Assert.InRange(t.transform.position.x, 19.4f, 20);
		Assert.Equal(3, t.transform.position.y);
		// One loop goes out to 20 and is expected back at the starting x of 10.
		Host.Run(1.05f);
		Assert.Equal(10, t.transform.position.x, 3);
		Assert.False(t.IsMoving());
		// A count of -1 loops without end, so the rotation is still running after one pass, and
		// just after a pass the angle is near 0.
		t.RotateToLoop(Quaternion.Euler(0, 0, 0), 0.5f, Ease.None, -1);
		Host.Run(0.51f);
		Assert.True(t.IsRotating());
		Assert.InRange(t.transform.rotation.eulerAngles.z, 0, 3.5f);
		// From about (10, 3, 0) the target is 10 units away, so speed 2 gives the returned 5
		// seconds. With the speed multiplier 2 the move is done within 2.55 seconds.
		t.SetSpeedMultiplier(2);
		Assert.Equal(5, t.MoveToBySpeed(new Vector3(10, 13, 0), 2), 3);
		Host.Run(2.55f);
		Assert.False(t.IsMoving());

		// In local space the parent's x of 100 is added: local x 1 is world 101 at once, and local
		// 3 ends as world 103.
		local.isLocal = true;
		local.MoveFromTo(new Vector3(1, 0, 0), new Vector3(3, 0, 0), 1, Ease.InOutSin);
		Assert.Equal(101, local.transform.position.x);
		Host.Run(1.05f);
		Assert.Equal(103, local.transform.position.x, 3);
	}

	[Fact]
	public void InterpolatorsAndEasesFollowTheirCurves()
	{
		// At t = 0.5, InQuad gives 0.5² = 0.25, InSin gives 1 - cos 45° ≈ 0.293, InCirc gives 1 -
		// √0.75 ≈ 0.134 and InCubic gives 0.125. Each Out ease is one minus its In ease at the
		// mirrored time.
		Assert.Equal(0.25f, Interpolation.Lerp(0.5f, Ease.InQuad), 3);
		Assert.Equal(0.75f, Interpolation.Lerp(0.5f, Ease.OutQuad), 3);
		Assert.Equal(0.293f, Interpolation.Lerp(0.5f, Ease.InSin), 3);
		Assert.Equal(0.707f, Interpolation.Lerp(0.5f, Ease.OutSin), 3);
		Assert.Equal(0.5f, Interpolation.Lerp(0.5f, Ease.InOutSin), 3);
		Assert.Equal(0.134f, Interpolation.Lerp(0.5f, Ease.InCirc), 3);
		Assert.Equal(0.866f, Interpolation.Lerp(0.5f, Ease.OutCirc), 3);
		Assert.Equal(0.125f, Interpolation.Lerp(0.5f, Ease.InCubic), 3);
		Assert.Equal(0.5f, Interpolation.Lerp(0.5f, Ease.InOutCubic), 3);
		// InBack dips below zero: 0.25 * (2.70158 * 0.5 - 1.70158) ≈ -0.088.
		Assert.Equal(-0.088f, Interpolation.Lerp(0.5f, Ease.InBack), 3);
		Assert.Equal(0, Interpolation.Lerp(0, Ease.InExpo));
		Assert.Equal(1, Interpolation.Lerp(1, Ease.OutExpo));
		Assert.Equal(0.3f, Interpolation.Lerp(0.3f, Ease.None));
		foreach (float t in new[] { 0f, 0.2f, 0.5f, 0.8f, 1f })
		{
			// InBounce must mirror OutBounce, InBounce(t) = 1 - OutBounce(1 - t), and OutBounce
			// must stay within 0 to 1.
			Assert.Equal(1 - Interpolation.Lerp(1 - t, Ease.OutBounce), Interpolation.Lerp(t, Ease.InBounce), 4);
			Assert.InRange(Interpolation.Lerp(t, Ease.OutBounce), 0, 1.0001f);
		}
		Assert.Equal(1, Interpolation.Lerp(1, Ease.OutBounce), 4);
		// At 0.5, OutBounce lies on its second arc: 7.5625 * (0.5 - 1.5 / 2.75)² + 0.75 =
		// 0.765625.
		Assert.Equal(0.7656f, Interpolation.Lerp(0.5f, Ease.OutBounce), 4);
		Assert.Equal(0.5f, Interpolation.Lerp(0.5f, Ease.InOutBounce), 4);
		// Each ease's values at t = 0, 0.25, 0.5, 0.75 and 1.
		Ease[] eases = { Ease.InOutQuad, Ease.InOutExpo, Ease.InOutBack, Ease.InElastic, Ease.OutElastic, Ease.InOutElastic };
		// InOutQuad at 0.25 is 2 * 0.25² = 0.125, and InOutExpo at 0.25 is 0.5 * 2^(10 * (0.5 -
		// 1)) = 0.015625. Every in-out row passes through 0.5 at the middle.
		float[,] curves = {
			{ 0, 0.125f, 0.5f, 0.875f, 1 }, { 0, 0.015625f, 0.5f, 0.984375f, 1 }, { 0, -0.099682f, 0.5f, 1.099682f, 1 },
			{ 0, -0.005524f, -0.015625f, 0.088388f, 1 }, { 0, 0.911612f, 1.015625f, 1.005524f, 1 }, { 0, 0.011969f, 0.5f, 0.988031f, 1 } };
		for (int e = 0; e < eases.Length; e++)
			for (int i = 0; i < 5; i++) Assert.True(Math.Abs(curves[e, i] - Interpolation.Lerp(i * 0.25f, eases[e])) < 1e-4f, eases[e] + " at " + i * 0.25f);

		Empty();
		// This FloatInterpolator is not attached to any object, so the test calls Update itself
		// after each Host.Step.
		FloatInterpolator f = new FloatInterpolator();
		// Over 120 frames of 1/60 second the value touches 1, and after its two loops it rests at
		// 1 and stops.
		f.MoveToLoop(1, 0.5f, Ease.None, 2);
		float top = 0;
		for (int frame = 0; frame < 120; frame++) { Host.Step(1f / 60); f.Update(); top = Mathf.Max(top, f.GetValue()); }
		Assert.Equal(1, top);
		Assert.Equal(1, f.GetValue());
		Assert.False(f.IsMoving());
		// MoveFromTo jumps to 4 at once. A quarter of the 1-second move reaches 5, and MoveStop
		// holds the value there.
		f.MoveFromTo(4, 8, 1);
		Assert.Equal(4, f.GetValue());
		Host.Step(0.25f);
		f.Update();
		f.MoveStop();
		Assert.Equal(5, f.GetValue());
		Assert.False(f.IsMoving());
	}

	[Fact]
	public void FromToHelpersFadeAndMoveAfterTheirDelay()
	{
		FromToAlpha fade = null;
		FromToPosition move = null;
		Scene.Build(() =>
		{
			fade = Level.Add<FromToAlpha>(Thing("Fade", Vector3.zero));
			fade.initImmediate = true;
			fade.introDelay = 0.5f;
			move = Level.Add<FromToPosition>(Thing("Move", Vector3.zero));
			move.from = new Vector3(0, 1, 0);
			move.to = new Vector3(0, 3, 0);
			move.initImmediate = true;
			move.loops = -1;
		});
		// After one frame both start values are in place: alpha 0 and local y 1.
		Host.Step(1f / 60);
		Assert.Equal(0, fade.renderer.material.color.a);
		Assert.Equal(1, move.transform.localPosition.y);
		// Alpha stays near 0 through the 0.5-second intro delay and reaches 1 within the next
		// second. Meanwhile the endless move is somewhere between 1 and 3.
		Host.Run(0.5f);
		Assert.Equal(0, fade.renderer.material.color.a, 1);
		Host.Run(1);
		Assert.Equal(1, fade.renderer.material.color.a, 2);
		Assert.InRange(move.transform.localPosition.y, 1.9f, 2.2f);
	}

	[Fact]
	public void MotionHelpersSwingSpinDriftDropBlinkExpireAndSpawn()
	{
		GameObject wiggle = null, wobble = null, boing = null, drift = null, spin = null, roll = null, drop = null, blink = null, temp = null;
		Scene.Build(() =>
		{
			wiggle = Thing("Wiggle", Vector3.zero);
			Level.Add<Wiggle>(wiggle).range = 2;
			wobble = Thing("Wobble", Vector3.zero);
			wobble.transform.parent = Level.Obj("Pivot", Vector3.zero).transform;
			wobble.transform.parent.rotation = Quaternion.Euler(0, 0, 40);
			Level.Add<Wobble>(wobble).range = 10;
			boing = Thing("Boing", Vector3.zero);
			Level.Add<Boing>(boing);
			drift = Thing("Drift", Vector3.zero);
			Level.Add<Drift>(drift);
			spin = Thing("Spin", Vector3.zero);
			Level.Add<AxisRotation>(spin);
			roll = Thing("Roll", Vector3.zero, typeof(Tweener));
			Level.Add<Poppable>(roll).inPopLayer = PopLayer.BG;
			Level.Add<Roll>(roll).onlyIfPopped = true;
			drop = Thing("Drop", new Vector3(0, 5, 0));
			Level.Add<DangleFallDown>(drop);
			blink = Thing("Blink", Vector3.zero);
			Level.Add<BlinkRenderer>(blink);
			temp = Thing("Temp", Vector3.zero);
			Level.Add<Expire>(temp).lifeTime = 1;
			Level.Add<SpawnPrefab>(new GameObject("Spawner")).prefabToSpawn = Host.Prefab(new GameObject("Spark")).transform;
			Level.Obj("Player", new Vector3(0, -50, 0)).tag = "Player";
		});
		// After one frame DangleFallDown has lifted the drop from 5 to 6, Wiggle sits at -2, and
		// Wobble swings 10 down from the parent's 40 to 30.
		Host.Step(1f / 60);
		Assert.Equal(6, drop.transform.position.y, 2);
		Assert.Equal(-2, wiggle.transform.localPosition.y, 2);
		Assert.Equal(30, wobble.transform.rotation.eulerAngles.z, 1);
		// A second later Wiggle and Wobble are at their other extremes, 2 and 50. The drift has
		// risen 1 and the spin has turned about 30 degrees, while the roll has not turned because
		// it sits in the BG pop layer.
		Host.Run(1);
		Assert.Equal(2, wiggle.transform.localPosition.y, 2);
		Assert.Equal(50, wobble.transform.rotation.eulerAngles.z, 1);
		Assert.Equal(1, drift.transform.position.y, 1);
		Assert.InRange(spin.transform.rotation.eulerAngles.z, 29.5f, 31);
		Assert.Equal(0, roll.transform.rotation.eulerAngles.z);
		Assert.True(boing.transform.localScale.x > 1 && boing.transform.localScale.y < 1);
		// Expire with lifeTime 1 has destroyed temp by now, and the spawner has made exactly one
		// clone.
		Assert.False(temp);
		Assert.Equal(1, Scene.CountNamed("Spark(Clone)"));
		// By 1.6 seconds the blink has turned its renderer off, and the drop has fallen back to 5.
		Host.Run(0.6f);
		Assert.False(blink.renderer.enabled);
		Assert.Equal(5, drop.transform.position.y, 2);
		((Poppable)roll.GetComponent(typeof(Poppable))).inPopLayer = PopLayer.MG;
		// Moving the roll to the MG layer lets it turn.
		Host.Run(0.5f);
		Assert.NotEqual(0, roll.transform.rotation.eulerAngles.z);
	}

	[Fact]
	public void TexturesScrollTileAndFadeWithDepthAndTheVignetteFitsTheScreen()
	{
		GameObject scroll = null, scrolling = null, tile = null, fade = null, vignette = null;
		Scene.Build(() =>
		{
			scroll = Thing("Scroll", Vector3.zero);
			Level.Add<ScrollTexture>(scroll);
			scrolling = Thing("Scrolling", Vector3.zero);
			Level.Add<ScrollingTexture>(scrolling);
			tile = Thing("Tile", Vector3.zero);
			tile.transform.localScale = new Vector3(3, 2, 1);
			Level.Add<AutoTile>(tile).horizontalSize = 1.5f;
			fade = Level.Obj("Layers", Vector3.zero);
			Thing("Far", new Vector3(0, 0, 5)).transform.parent = fade.transform;
			Thing("Near", new Vector3(0, 0, -4)).transform.parent = fade.transform;
			Level.Add<DistanceFade>(fade);
			vignette = Level.Obj("Vignette", Vector3.zero);
			Level.Add<Vignette>(vignette);
		});
		// After 2 seconds ScrollTexture has moved its offset by 1 and ScrollingTexture by 20.
		Host.Run(2);
		Assert.Equal(1, scroll.renderer.material.mainTextureOffset.x, 2);
		Assert.Equal(20, scrolling.renderer.material.mainTextureOffset.x, 1);
		// AutoTile divides the 3-unit width by horizontalSize 1.5 to tile 2 times across; the y
		// tiling is expected at 2 as well.
		Assert.Equal(new Vector2(2, 2), tile.renderer.material.mainTextureScale);
		// The expected colors divide the depth by 15 for Far at z 5, 1 - 5/15 - 0.1 ≈ 0.567, and
		// by 8 for Near at z -4, 1 - 4/8 - 0.1 = 0.4. Alpha stays at 1.
		Assert.Equal(1 - 5f / 15 - 0.1f, Scene.Get<Renderer>("Far").material.color.g, 3);
		Assert.Equal(1 - 4f / 8 - 0.1f, Scene.Get<Renderer>("Near").material.color.r, 3);
		Assert.Equal(1, Scene.Get<Renderer>("Near").material.color.a);
		// The vignette is scaled to the 1024 by 768 Screen stub size at one unit per thousand
		// pixels.
		Assert.Equal(new Vector3(1.024f, 0.768f, 1), vignette.transform.localScale);
	}

	[Fact]
	public void StereoThreeDSwitchesItselfOffAndKeepsItsSettings()
	{
		Sexy3D stereo = null;
		Scene.Build(() => stereo = Level.Add<Sexy3D>(Level.Obj("Main Camera", Vector3.zero, typeof(Camera))));
		// Within 0.1 seconds Sexy3D is expected to disable itself without making a left eye. S3DV
		// keeps eye distance 0.035, focal distance 6.5 and enable3D on.
		Host.Run(0.1f);
		Assert.False(stereo.enabled);
		Assert.Null(stereo.leftEye);
		Assert.Null(GameObject.Find("leftEye"));
		Assert.Equal(0.035f, S3DV.eyeDistance);
		Assert.Equal(6.5f, S3DV.focalDistance);
		Assert.True(S3DV.enable3D);
	}

	[Fact]
	public void ThePlayerNameShowsAGuestPromptOrTheSignedInName()
	{
		foreach (string name in new[] { "", "Ada" })
		{
			Scene.Build(() =>
			{
				Level.Add<EvvivanPlayerNameDisplay>(Level.Obj("Name", Vector3.zero, typeof(TextMesh))).logout = Level.Add<TextMesh>(new GameObject("Logout"));
			});
			// An empty name marks a guest, who gets a prompt and a log-in line; a signed-in name
			// appears in both lines instead.
			Evvivan.instance.profile.name = name;
			Evvivan.instance.profile.guest = name == "";
			Host.Step(1f / 60);
			Assert.Equal(name == "" ? "Evvivan Player Name" : "Playing as: Ada", Scene.Text("Name"));
			Assert.Equal(name == "" ? "Click here to log in!" : "Not Ada?  Click here", Scene.Text("Logout"));
		}
	}

	[Fact]
	public void TheInputCheckLogsHeldJoystickKeys()
	{
		Scene.Build(() => Level.Add<InputTest>(new GameObject("InputTest")));
		// Key 330 has a name in the KeyCode stub, so it prints that name, while 349 has none and
		// prints as a number. 350 is held too but must not be logged, so the check ends at 349.
		Input.SetKey(KeyCode.JoystickButton0, true);
		Input.SetKey((KeyCode)349, true);
		Input.SetKey((KeyCode)350, true);
		string log = Scene.Log(() => Host.Step(1f / 60));
		Assert.Contains("key: JoystickButton0 state: True", log);
		Assert.Contains("key: 349 state: True", log);
		Assert.DoesNotContain("350", log);
	}
}
