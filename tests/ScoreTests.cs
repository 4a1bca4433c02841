/*
 * Exercises ScoreKeeper, RecordKeeper, the achievement checks and the run timer. Most tests use a
 * bare Scene.Build level, where one step lets the persistent objects start. They feed in score
 * events, fruit pickups, kill messages and level loads, then read back totals, display text and
 * profile strings. Display makes a named object with a TextMesh and a Renderer and adds the
 * component under test, so that Scene.Text can read what it writes.
 */
using UnityEngine;
using Xunit;

// Jobs 7, 8 and 9: score and its displays, records and achievements, the run timer.
public class ScoreTests
{
	static T Display<T>(string name) where T : Component
	{
		GameObject go = Level.Obj(name, Vector3.zero, typeof(TextMesh), typeof(Renderer));
		return Level.Add<T>(go);
	}

	[Fact]
	public void ScoreEventsMultiplyByACombosThatRunOut()
	{
		Scene.Build(() => { });
		Host.Step(1f / 60);
		ScoreKeeper keeper = ScoreKeeper.instance;
		Assert.Equal(1, keeper.ScoreEvent("collect", "apple", 100, Vector3.zero).combo);
		Assert.Equal(2, keeper.ScoreEvent("collect", "apple", 100, Vector3.zero).combo);
		Assert.Equal(1, keeper.ScoreEvent("kill", "crab", 50, Vector3.zero).combo);
		// Each event pays its points times the combo it reaches: 100 × 1 + 100 × 2 + 50 × 1 = 350,
		// of which the two apples give 300.
		Assert.Equal(350, keeper.scoresGame.total);
		Assert.Equal(300, keeper.scoresGame.byTypeAndVariant["collect-apple"]);
		Host.Run(2.9f);
		Assert.Equal(2, Scene.Combo("collect"));
		// The collect combo survives 2.9 idle seconds but is gone by 3.1, with its timer at 0. The
		// next apple therefore starts again at combo 1 for 100 points.
		Host.Run(0.2f);
		Assert.Equal(0, Scene.Combo("collect"));
		Assert.Equal(0, ((ScoreCombo)keeper.GetCombo("collect")).currentTime);
		Assert.Equal(1, keeper.ScoreEvent("collect", "apple", 100, Vector3.zero).combo);
		keeper.Bonus("crab");
		keeper.Bonus("time", 500);
		Assert.Equal(350 + 100 + keeper.bonusPoints + 500, keeper.scoresGame.total);
		// PlayerData.Reset clears the game total and the combos.
		PlayerData.Reset();
		Assert.Equal(0, keeper.scoresGame.total);
		Assert.Equal(0, Scene.Combo("collect"));
	}

	[Fact]
	public void DisplaysShowTheScoreTheCombosAndTheFruitTotals()
	{
		Scene.Build(() => { });
		ScoreGUIDisplay score = Display<ScoreGUIDisplay>("Score");
		TotalPointsText points = Display<TotalPointsText>("Points");
		ScoreComboDisplay combos = Display<ScoreComboDisplay>("Combos");
		ComboText comboText = Display<ComboText>("ComboText");
		comboText.comboName = "collect";
		comboText.iconTransform = Level.Obj("Icon", Vector3.zero, typeof(Renderer)).transform;
		comboText.iconRenderer = comboText.iconTransform.renderer;
		Host.Step(1f / 60);
		PlayerData.CollectFruit(Fruit.Apple, Vector3.zero);
		PlayerData.CollectFruit(Fruit.Apple, Vector3.zero);
		ComboDisplay comboDisplay = Display<ComboDisplay>("ComboDisplay");
		FruitTextTotal apples = Display<FruitTextTotal>("Apples");
		PlayerData.cleared = true;
		PlayerData.timeLeft = 10;
		Host.Step(1f / 60);
		// Two apples score 1125 at combo 1 and 2250 at combo 2, 3375 in all, and Score prints that
		// with a separator. Points shows 3385, which is the score plus the 10 seconds left on a
		// cleared run.
		Assert.Equal("3,375", Scene.Text("Score"));
		Assert.Equal("3385", Scene.Text("Points"));
		Assert.Equal("3375", Scene.Text("Apples"));
		Assert.Equal("x2", Scene.Text("ComboText"));
		Assert.Equal("2", Scene.Text("ComboDisplay"));
		Assert.Equal("Checkpoint Combo x0\nFruit Combo x2\nKill Combo x0", Scene.Text("Combos"));
		Host.Run(3.1f);
		// After three more seconds the combo lapses, which removes the ComboDisplay object and
		// fades the icon to alpha 0.
		Assert.False(comboDisplay);
		Assert.Equal(0, comboText.renderer.material.color.a);
	}

	[Fact]
	public void GameOverAddsTheEndBonuses()
	{
		Scene.Build(() => { });
		Host.Step(1f / 60);
		PlayerData.CollectFruit(Fruit.Apple, Vector3.zero);
		PlayerData.CollectFruit(Fruit.Banana, Vector3.zero);
		PlayerData.CollectFruit(Fruit.Cherry, Vector3.zero);
		int before = ScoreKeeper.instance.scoresGame.total;
		PlayerData.cleared = true;
		PlayerData.timeLeft = 45.5f;
		Level.Add<GameOverSetup>(new GameObject("GameOver"));
		Host.Step(1f / 60);
		// 45500 equals the 45.5 seconds left times 1000. It is added together with bonusPoints
		// once GameOverSetup starts.
		Assert.Equal(before + ScoreKeeper.instance.bonusPoints + 45500, ScoreKeeper.instance.scoresGame.total);
		Assert.Equal(1, EvvivanGameSummary.shown);
		Assert.Equal(MapLocation.Beach1, PlayerData.nextMapLocation);
	}

	[Fact]
	public void RecordsCountPerLevelPerGameAndForEver()
	{
		Scene.Build(() => { });
		Host.Step(1f / 60);
		RecordKeeper.use.AddTo("Total Apples Collected");
		DataRecord record = RecordKeeper.use.AddTo("Total Apples Collected");
		Application.LoadLevel("Cave");
		// Loading another level zeroes the level count. After PlayerData.Reset, one more apple
		// leaves the game count at 1 and the global count at 3, and GetNumFruits reports 3.
		Assert.Equal(0, record.level);
		PlayerData.Reset();
		RecordKeeper.use.AddTo("Total Apples Collected");
		Assert.Equal(1, record.GetGame());
		Assert.Equal(3, record.GetGlobal());
		Assert.Equal(3, PlayerData.GetNumFruits(Fruit.Apple));
		Level.Add<PlayerData>(new GameObject("Another PlayerData"));
		Host.Step(1f / 60);
		// The second PlayerData object is destroyed, and the first stays as instance.
		Assert.False(GameObject.Find("Another PlayerData"));
		Assert.Equal("PlayerData", PlayerData.instance.name);
	}

	[Fact]
	public void LevelsVisitedAndTimeLeftAtTheEndEarnAchievements()
	{
		Scene.Build(() => { });
		foreach (string level in new[] { "Beach", "Cave", "Cave2", "Boat", "ClockTower" })
		{
			Application.LoadLevel(level);
			Host.Step(1f / 60);
		}
		// Five level loads mark visitedLevels and count five level starts. Loading GameOver with
		// 130 seconds left then earns 122 to 124 but not 125, and six saves follow the six loads.
		Assert.Equal("11111", Evvivan.instance.profile.GetString("visitedLevels", ""));
		Assert.Equal(5, RecordKeeper.use.GetValue("Total Levels Started"));
		Assert.True(Scene.Achieved(126) && Scene.Achieved(133) && PlayerData.instance.secondaryPathUsed);
		PlayerData.timeLeft = 130;
		Application.LoadLevel("GameOver");
		Host.Step(1f / 60);
		Assert.True(Scene.Achieved(122) && Scene.Achieved(123) && Scene.Achieved(124));
		Assert.False(Scene.Achieved(125));
		Assert.Equal(6, Evvivan.instance.saves);
	}

	[Fact]
	public void CombosStreaksAndTotalsEarnAchievements()
	{
		Scene.Build(() => { });
		Host.Step(1f / 60);
		for (int i = 0; i < 9; i++) PlayerData.CollectFruit(Fruit.Apple, Vector3.zero);
		// 127 arrives with the tenth apple, 121 and 134 with the fourth cherry, and 138 with the
		// tenth crab kill message.
		Assert.False(Scene.Achieved(127));
		PlayerData.CollectFruit(Fruit.Apple, Vector3.zero);
		Assert.True(Scene.Achieved(127));
		for (int i = 0; i < 3; i++) PlayerData.CollectFruit(Fruit.Cherry, Vector3.zero);
		Assert.False(Scene.Achieved(121));
		PlayerData.CollectFruit(Fruit.Cherry, Vector3.zero);
		Assert.True(Scene.Achieved(121) && Scene.Achieved(134));
		Killable crab = Level.Add<Killable>(new GameObject("Crab"));
		crab.enemyType = "crab";
		crab.record = "Total Crabs Killed";
		for (int i = 0; i < 9; i++) new MessageEnemyKilled(crab);
		Assert.False(Scene.Achieved(138));
		new MessageEnemyKilled(crab);
		Assert.True(Scene.Achieved(138));
		Assert.Equal("Crab Killed! x10", Scene.Ticker());
		// With scoreKill off, an eleventh kill message leaves Total Crabs Killed at 10.
		crab.scoreKill = false;
		new MessageEnemyKilled(crab);
		Assert.Equal(10, RecordKeeper.use.GetValue("Total Crabs Killed"));
	}

	[Fact]
	public void TheRunTimerCountsDownWarnsAndEndsTheRunOnTheMap()
	{
		Scene.Beach();
		// Beach starts at 300 and runs one second, so the timer shows 4:59. Setting 11.05 and
		// running 0.1 seconds leaves 10.95, shown as 0:10, and a second more shows 0:09, so the
		// fraction is dropped.
		Assert.Equal("4:59", Scene.Text("Timer"));
		Renderer timer = Scene.Get<Renderer>("Timer");
		PlayerData.timeLeft = 11.05f;
		Host.Run(0.1f);
		Assert.Equal("0:10", Scene.Text("Timer"));
		int blinks = 0;
		bool shown = timer.enabled;
		for (int frame = 0; frame < 60; frame++)
		{
			Host.Step(1f / 60);
			if (timer.enabled != shown) { blinks++; shown = timer.enabled; }
		}
		// Below ten seconds the timer renderer toggles 3 to 5 times in one second.
		Assert.InRange(blinks, 3, 5);
		Assert.Equal("0:09", Scene.Text("Timer"));
		PlayerData.timeLeft = 0.5f;
		Host.Run(1);
		// At zero the timer stops at 0, and the Map loads with GameOver as the next location.
		Assert.Equal(TimerState.Stopped, PlayerData.timerState);
		Assert.Equal(0, PlayerData.timeLeft);
		Assert.Equal("Map", Application.loadedLevelName);
		Assert.Equal(MapLocation.GameOver, PlayerData.nextMapLocation);
	}

	[Fact]
	public void StopTimerAndTheLevelEndFreezeTheClock()
	{
		GameObject p = Scene.Beach();
		TriggerPlayerToScene toScene = Scene.Trigger<TriggerPlayerToScene>(p.transform.position, Vector3.one);
		toScene.stopTimer = true;
		toScene.mapLocation = MapLocation.Cave1;
		PlayerData.timeLeft = 100.7f;
		Host.Step(1f / 60);
		// The stopTimer trigger drops the fraction, so 100.7 becomes 100. It marks the run cleared
		// and stops the clock, and 0.6 seconds later the Map loads with Cave1 next.
		Assert.Equal(100, PlayerData.timeLeft);
		Assert.True(PlayerData.cleared);
		Assert.Equal(TimerState.Stopped, PlayerData.timerState);
		Host.Run(0.6f);
		Assert.Equal("Map", Application.loadedLevelName);
		Assert.Equal(MapLocation.Cave1, PlayerData.nextMapLocation);
		TimeTextTotal total = Display<TimeTextTotal>("Total");
		Level.Add<StopTimer>(new GameObject("StopTimer"));
		PlayerData.timerState = TimerState.Running;
		// StopTimer halts a running clock, and TimeTextTotal prints the 100 seconds left.
		Host.Step(1f / 60);
		Assert.Equal(TimerState.Stopped, PlayerData.timerState);
		Assert.Equal("100", Scene.Text("Total"));
	}

	[Fact]
	public void ControlFTogglesFullScreen()
	{
		Scene.Beach();
		Input.SetKey(KeyCode.LeftControl, true);
		Input.SetKey(KeyCode.F, true);
		Host.Step(1f / 60);
		// F is released for one frame, so the second press is a new key-down that switches full
		// screen back off.
		Assert.True(Screen.fullScreen);
		Input.SetKey(KeyCode.F, false);
		Host.Step(1f / 60);
		Input.SetKey(KeyCode.F, true);
		Host.Step(1f / 60);
		Assert.False(Screen.fullScreen);
	}
}
