/*
 * Checks popping, where a Pop press moves Poppable objects between the BG, MG and FG depth layers,
 * and checks the enemy kills caused by popping and by the player. PopScene builds a bare level
 * with a player, a camera and a 40-unit ground, then waits one second so the player lands. Pop
 * presses the button and waits half a second after each press, so every layer tween finishes
 * before the next press.
 */
using UnityEngine;
using Xunit;

// Jobs 3 and 4: popping layers, killing enemies.
public class PopTests
{
	static GameObject PopScene()
	{
		GameObject player = null;
		Scene.Build(() =>
		{
			player = Level.Player(new Vector3(0, 0.8f, 0), Level.Effect());
			Level.Camera(player);
			Level.Box(Level.Obj("Ground", new Vector3(0, -0.5f, 0)), new Vector3(40, 1, 1), false);
		});
		Host.Run(1);
		return player;
	}

	static void Pop(int times)
	{
		for (int i = 0; i < times; i++) { Scene.Press("Pop"); Host.Run(0.5f); }
	}

	[Fact]
	public void PopTogglesInAndOutWithABounceOneTweenAtATime()
	{
		PopScene();
		Poppable box = Level.Poppable("Box", new Vector3(3, 0.5f, 0), PopLayer.BG, PopLayer.MG);
		Host.Step(1f / 60);
		// On BG the box sits at z 1.5. In these tests MG is z 0 and FG is z -1.5.
		Assert.Equal(1.5f, box.transform.position.z);
		Scene.Press("Pop");
		Assert.Equal("popIn", Scene.LastSound());
		// This press comes while the first tween is still running, so it is dropped: half a second
		// later the box is on MG, not back on BG.
		Scene.Press("Pop");
		Host.Run(0.5f);
		Assert.Equal(PopLayer.MG, box.GetCurrentPopLayer());
		Assert.Equal(0, box.transform.position.z, 4);
		Pop(1);
		Assert.Equal(PopLayer.BG, box.GetCurrentPopLayer());
		Assert.Equal(1.5f, box.transform.position.z, 4);
		Assert.Equal("popOut", Scene.LastSound());
	}

	[Fact]
	public void OnlyTheUnblockedPoppablesOfThePlayersGroupPop()
	{
		PopScene();
		// The group box spans x -2 to 6. Inside at 3 and Blocked at 4.5 belong to it and Outside
		// at 9 does not, and the blocker around Blocked keeps that box on BG.
		Scene.Trigger<PoppableGroup>(new Vector3(2, 1, 0), new Vector3(8, 4, 4));
		Poppable inside = Level.Poppable("Inside", new Vector3(3, 0.5f, 0), PopLayer.BG, PopLayer.MG);
		Poppable outside = Level.Poppable("Outside", new Vector3(9, 0.5f, 0), PopLayer.BG, PopLayer.MG);
		Poppable blocked = Level.Poppable("Blocked", new Vector3(4.5f, 0.5f, 0), PopLayer.BG, PopLayer.MG);
		Scene.Trigger<PoppableBlocker>(blocked.transform.position, new Vector3(1, 1, 4));
		Host.Run(0.1f);
		Pop(1);
		Assert.Equal(PopLayer.MG, inside.GetCurrentPopLayer());
		Assert.Equal(PopLayer.BG, outside.GetCurrentPopLayer());
		Assert.Equal(PopLayer.BG, blocked.GetCurrentPopLayer());
	}

	[Fact]
	public void CyclingPoppablesStepThroughLayersAndMultiPopTriggersFireOnce()
	{
		PopScene();
		Poppable forward = Level.Poppable("Forward", new Vector3(3, 3, 0), PopLayer.BG, PopLayer.MG);
		forward.popState = PopState.CycleForward;
		Poppable pingPong = Level.Poppable("PingPong", new Vector3(5, 3, 0), PopLayer.BG, PopLayer.MG);
		pingPong.popState = PopState.CyclePingPong;
		pingPong.multiPopTriggerThreshold = 2;
		pingPong.multiPopTriggerObject = Level.Add<TriggerMultiPopTest>(Level.Obj("Test", Vector3.zero)).transform;
		Host.Step(1f / 60);
		// After two pops CycleForward has gone BG, MG, FG, and CyclePingPong has also reached FG.
		// Two more pops wrap CycleForward round to MG but bring CyclePingPong back down to BG. The
		// threshold-2 trigger logs in the first round and stays silent in the second.
		string log = Scene.Log(() => Pop(2));
		Assert.Contains("Multi-Pop Test Activated", log);
		Assert.Equal(PopLayer.FG, forward.GetCurrentPopLayer());
		Assert.Equal(PopLayer.FG, pingPong.GetCurrentPopLayer());
		Assert.Equal(-1.5f, pingPong.transform.position.z, 4);
		log = Scene.Log(() => Pop(2));
		Assert.DoesNotContain("Multi-Pop", log);
		Assert.Equal(PopLayer.MG, forward.GetCurrentPopLayer());
		Assert.Equal(PopLayer.BG, pingPong.GetCurrentPopLayer());
	}

	[Fact]
	public void PushablesTurnKinematicOffTheMiddleLayerAndLockBackOnIt()
	{
		PopScene();
		Poppable boulder = Level.Poppable("Boulder", new Vector3(3, 0.5f, 0), PopLayer.MG, PopLayer.FG);
		boulder.gameObject.layer = LayerMask.NameToLayer("Pushable");
		Rigidbody body = Level.Add<Rigidbody>(boulder.gameObject);
		Level.Add<LockTo2D>(boulder.gameObject);
		Host.Run(0.2f);
		// Leaving MG makes the body kinematic and removes LockTo2D. Returning to MG undoes both
		// and leaves the boulder at y 0.5.
		Pop(1);
		Assert.True(body.isKinematic);
		Assert.Null(boulder.GetComponent(typeof(LockTo2D)));
		Pop(1);
		Assert.False(body.isKinematic);
		Assert.NotNull(boulder.GetComponent(typeof(LockTo2D)));
		Assert.Equal(0.5f, boulder.transform.position.y, 2);
	}

	[Fact]
	public void APoppedObjectThroughAnEnemyKillsAndScoresIt()
	{
		Scene.Beach();
		int score = ScoreKeeper.instance.scoresGame.total;
		// On Beach one pop sends an object through the crab, killing it for 750 points and one
		// count in each kill record.
		Scene.Press("Pop");
		Host.Run(1.5f);
		Assert.False(GameObject.Find("Crab"));
		Assert.Equal(score + 750, ScoreKeeper.instance.scoresGame.total);
		Assert.Equal(1, RecordKeeper.instance.GetValue("Total Crabs Killed"));
		Assert.Equal(1, RecordKeeper.instance.GetValue("Total Enemies Killed"));
		Assert.Equal(1, Scene.Combo("kill"));
		Assert.Equal("Crab Killed! x1", Scene.Ticker());
		Assert.Equal("crabDie", Scene.LastSound());
	}

	[Fact]
	public void KillsScoreOnlyInRangeAndUnderTheSpawnersCap()
	{
		GameObject p = Scene.Beach();
		// From x -12 the pop still kills the crab, but the kill is not recorded.
		p.transform.position = new Vector3(-12, 0.8f, 0);
		Host.Run(0.1f);
		Scene.Press("Pop");
		Host.Run(1.5f);
		Assert.False(GameObject.Find("Crab"));
		Assert.Equal(0, RecordKeeper.instance.GetValue("Total Enemies Killed"));

		Scene.Beach();
		Spawner spawner = Level.Add<Spawner>(Level.Obj("Spawner", Vector3.zero));
		spawner.on = false;
		// A crab tracked by a spawner whose timesEnemiesScored is 1 also dies unrecorded.
		spawner.timesEnemiesScored = 1;
		Level.Add<SpawnTracker>(GameObject.Find("Crab")).spawner = spawner;
		Scene.Press("Pop");
		Host.Run(1.5f);
		Assert.False(GameObject.Find("Crab"));
		Assert.Equal(0, RecordKeeper.instance.GetValue("Total Enemies Killed"));
	}

	[Fact]
	public void ThePlayerKillsWhatItMayAndDeathTriggersEndAnything()
	{
		GameObject p = Scene.Beach();
		Killable crab = Scene.Get<Killable>("Crab");
		// The player is refused, while Any and None both pass.
		Assert.False(crab.CanBeKilledBy(Danger.Player));
		Assert.True(crab.CanBeKilledBy(Danger.Any));
		Assert.True(crab.CanBeKilledBy(Danger.None));
		crab.canBeKilledBy2 = Danger.Player;
		// Start runs again after canBeKilledBy2 is set to Player, and then walking into the crab
		// for 3.5 seconds kills it.
		crab.Start();
		Scene.Walk(1, 3.5f);
		Host.Run(1.5f);
		Assert.False(crab);
		Assert.Equal(1, RecordKeeper.instance.GetValue("Total Crabs Killed"));

		GameObject bat = Level.Obj("Bat", new Vector3(20, 5, 0));
		Level.Box(bat, Vector3.one, false);
		Level.Add<Killable>(bat);
		// A DeathTrigger over the bat's box removes the bat within 0.1 seconds.
		Scene.Trigger<DeathTrigger>(new Vector3(20, 5, 0), Vector3.one);
		Host.Run(0.1f);
		Assert.False(GameObject.Find("Bat"));
	}
}
