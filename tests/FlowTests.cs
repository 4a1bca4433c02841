/*
 * Checks scene flow, highscores, the text ticker and the help box by building scenes, stepping the
 * clock and reading Application.loadedLevelName, PlayerPrefs and TextMesh text. A scene change
 * shows up through the Application stub, which finds the name in Engine.scenes or logs an error.
 * Fader and HelpBox build the shared pieces that flow scripts are handed or find by tag.
 * Highscores are read and written as PlayerPrefs keys ScoreN:score and ScoreN:id, so a test seeds
 * them after Scene.Reset and reads them back after name entry.
 */
using UnityEngine;
using Xunit;

// Jobs 10, 11, 12 and 13: game flow between scenes, highscores, the text ticker, the help box.
public class FlowTests
{
	/// <summary>
	/// Makes a tagged object with a Renderer and a Tweener and returns the Tweener; tests follow a
	/// fade through its renderer's alpha.
	/// </summary>
	static Tweener Fader(string tag)
	{
		GameObject fader = Level.Obj("Fader", Vector3.zero, typeof(Renderer), typeof(Tweener));
		fader.tag = tag;
		return (Tweener)fader.GetComponent(typeof(Tweener));
	}

	/// <summary>
	/// Builds a HelpBox-tagged root with a Tweener and gives it HelpText and Icon children, so
	/// paths such as HelpBox/HelpText resolve.
	/// </summary>
	static HelpBox HelpBox(Vector3 position)
	{
		GameObject box = Level.Obj("HelpBox", position, typeof(Tweener));
		box.tag = "HelpBox";
		GameObject text = Level.Obj("HelpText", position, typeof(TextMesh));
		GameObject icon = Level.Obj("Icon", position, typeof(Renderer));
		// The chained assignment parents both the text and the icon to the box.
		text.transform.parent = icon.transform.parent = box.transform;
		HelpBox help = Level.Add<HelpBox>(box);
		help.helpText = (TextMesh)text.GetComponent(typeof(TextMesh));
		help.buttonIcon = icon.transform;
		return help;
	}

	[Fact]
	public void TheStartRefusesAnUnknownWordBeforePlayingAndCountsADyingCrabAsKilled()
	{
		Scene.Reset();
		int code = 0;
		// Words pair with durations. An unknown word ends the run with exit code 1 and a usage
		// line naming the accepted words.
		string log = Scene.Log(() => code = Program.Main(new[] { "right", "1", "fly", "1" }));
		Assert.Equal(1, code);
		Assert.Equal("unknown input: fly (use right, left, run, jump, pop, wait)", log.Trim());
		// This sequence kills a crab; pop takes no duration, and both kill messages are expected
		// in the log.
		log = Scene.Log(() => code = Program.Main(new[] { "run", "2", "jump", "0.5", "left", "1", "pop" }));
		Assert.Equal(0, code);
		Assert.Contains("Crab Killed! x1", log);
		Assert.Contains("crab killed", log);
	}

	[Fact]
	public void LogosLeadToLoginForGuestsAndToTheAttractScreenForPlayers()
	{
		foreach (bool guest in new[] { true, false })
		{
			// Each pass rebuilds the logo scene. After 3 seconds nothing has loaded and the
			// partner logo has faded out; within 0.3 more seconds a guest goes to Login and a
			// signed-in player goes to Attract.
			Scene.Build(() => Level.Add<SceneLogos>(new GameObject("Logos")).logoPartner = Level.Add<GUITexture>(new GameObject("Partner")));
			Evvivan.instance.profile.guest = guest;
			Host.Run(3);
			Assert.Equal("", Application.loadedLevelName);
			Assert.InRange(Scene.Get<GUITexture>("Partner").color.a, 0, 0.05f);
			Host.Run(0.3f);
			Assert.Equal(guest ? "Login" : "Attract", Application.loadedLevelName);
		}
		Scene.Build(() => Level.Add<SceneLogos>(new GameObject("Logos")).logoPartner = Level.Add<GUITexture>(new GameObject("Partner")));
		// As a web player at this other URL, the logos lead nowhere within 6 seconds.
		Evvivan.instance.isWebPlayer = true;
		Application.absoluteURL = "http://elsewhere.example/game";
		Host.Run(6);
		Assert.Equal("", Application.loadedLevelName);
	}

	[Fact]
	public void TheAttractScreenFadesInWaitsForAClickAndFadesOutToTheMap()
	{
		Tweener fader = null;
		Scene.Build(() =>
		{
			Level.Obj("Main Camera", new Vector3(0, 0, -10), typeof(Camera)).tag = "MainCamera";
			fader = Fader("Fader");
			HelpBox(new Vector3(0, 2, 0));
			FlowAttractScreen flow = Level.Add<FlowAttractScreen>(new GameObject("Flow"));
			flow.fader = fader;
			flow.startMapLocation = MapLocation.Beach1;
		});
		// The fader is transparent and the prompt shows after 2.1 seconds. A click then starts a
		// new game and drops the help box 100 units, from y 2 to -98. A second later Map loads
		// with Beach1 as the next location.
		Host.Run(2.1f);
		Assert.Equal(0, fader.renderer.material.color.a, 3);
		Assert.Equal("Click To Continue...", Scene.Text("HelpText"));
		// (512, 384) is the middle of the 1024 by 768 screen, so the Camera stub's ray points
		// straight along the camera's forward axis.
		Input.mousePosition = new Vector3(512, 384, 0);
		Input.SetMouseButton(0, true);
		Host.Run(1);
		Assert.True(PlayerData.playingFromBeginning);
		Assert.Equal(-98, GameObject.Find("HelpBox").transform.position.y, 3);
		Host.Run(1.1f);
		Assert.Equal("Map", Application.loadedLevelName);
		Assert.Equal(MapLocation.Beach1, PlayerData.nextMapLocation);

		Scene.Build(() =>
		{
			Level.Obj("Main Camera", new Vector3(0, 0, -10), typeof(Camera)).tag = "MainCamera";
			// A Login Button box at the origin lies on that ray from the camera at z -10, so the
			// same click loads Login.
			Level.Box(Level.Obj("Login Button", Vector3.zero), Vector3.one, false);
			Level.Add<FlowAttractScreen>(new GameObject("Flow")).fader = Fader("Fader");
		});
		Host.Run(2.1f);
		Input.mousePosition = new Vector3(512, 384, 0);
		Input.SetMouseButton(0, true);
		Host.Step(1f / 60);
		Assert.Equal("Login", Application.loadedLevelName);
	}

	/// <summary>
	/// Sets the current and next map locations and builds a two-node map: Beach1 at the origin,
	/// with a route to Boat1 at (6, 0, 0) through a bend at (3, 4, 0), plus the head, the lyrics
	/// and a fader.
	/// </summary>
	static void Map(MapLocation from, MapLocation to)
	{
		PlayerData.mapLocation = from;
		PlayerData.nextMapLocation = to;
		Host.Build(() =>
		{
			Fader("Fader");
			GameObject beach = Level.Obj("Beach1", Vector3.zero);
			GameObject bend = Level.Obj("Bend", new Vector3(3, 4, 0));
			GameObject boat = Level.Obj("Boat1", new Vector3(6, 0, 0));
			beach.tag = boat.tag = "MapLocationNode";
			MapLocationNode node = Level.Add<MapLocationNode>(beach);
			node.mapLocation = MapLocation.Beach1;
			node.routes = new[] { new MapLocationRoute { nextMapLocation = MapLocation.Boat1, nodes = new[] { bend.transform, boat.transform } } };
			Level.Add<MapLocationNode>(boat).mapLocation = MapLocation.Boat1;
			Level.Add<MapPellaliaHead>(Level.Obj("Head", new Vector3(6, 9, 0), typeof(Tweener)));
			Level.Add<MapLyrics>(Level.Obj("Lyrics", Vector3.zero, typeof(TextMesh)));
		});
	}

	[Fact]
	public void TheMapHeadWalksItsRouteThenLoadsTheLevel()
	{
		Scene.Build(() => { });
		Map(MapLocation.Beach1, MapLocation.Boat1);
		Transform head = GameObject.Find("Head").transform;
		// The head starts on the current location's node, not at the (6, 9, 0) where it was
		// placed.
		Assert.Equal(Vector3.zero, head.position);
		// Each leg is 5 units, a 3-4-5 triangle to the bend and again to the boat. The head is
		// near the bend at 2.95 seconds and on the boat node 1.7 seconds later.
		Host.Run(2.95f);
		Assert.True(Vector3.Distance(new Vector3(3, 4, 0), head.position) < 0.2f);
		Assert.StartsWith("It's a Barnum and Bailey world", Scene.Text("Lyrics"));
		Host.Run(1.7f);
		Assert.Equal(new Vector3(6, 0, 0), head.position);
		// After arriving, it waits before loading Boat and recording Boat1 as the current
		// location.
		Host.Run(3.1f);
		Assert.Equal("Boat", Application.loadedLevelName);
		Assert.Equal(MapLocation.Boat1, PlayerData.mapLocation);

		Scene.Build(() => { });
		// Coming from GameOver, the timer is running after one frame and the map leads to the
		// Beach level.
		Map(MapLocation.GameOver, MapLocation.Beach1);
		Host.Step(1f / 60);
		Assert.Equal(TimerState.Running, PlayerData.timerState);
		Host.Run(5.3f);
		Assert.Equal("Beach", Application.loadedLevelName);
	}

	[Fact]
	public void TriggersButtonsAndWaitsChangeScenes()
	{
		GameObject p = Scene.Beach();
		// The trigger box sits on the player, so only initDelay 0.5 holds back the load: the scene
		// is still Beach at 0.4 seconds and Cave by 0.6.
		TriggerSceneChange change = Scene.Trigger<TriggerSceneChange>(p.transform.position, Vector3.one);
		change.checkForTag = "Player";
		change.sceneToLoad = "Cave";
		change.initDelay = 0.5f;
		Host.Run(0.4f);
		Assert.Equal("Beach", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("Cave", Application.loadedLevelName);

		Scene.Build(() => Level.Add<GoSceneAfterWait>(new GameObject("Wait")).scene = "Boat");
		Host.Run(1.1f);
		Assert.Equal("Boat", Application.loadedLevelName);

		Tweener fader = null;
		Scene.Build(() =>
		{
			GoSceneOnButtonPressWithFade go = Level.Add<GoSceneOnButtonPressWithFade>(new GameObject("Go"));
			go.fader = fader = Fader("Fader");
			go.sceneToLoad = "Cave2";
		});
		// Jump starts a fade of about one second, with alpha near 0.9 at 0.9 seconds, and Cave2
		// loads once it has finished.
		Scene.Press("Jump");
		Host.Run(0.9f);
		Assert.Equal(0.9f, fader.renderer.material.color.a, 1);
		Host.Run(0.2f);
		Assert.Equal("Cave2", Application.loadedLevelName);

		Scene.Build(() =>
		{
			GameObject hud = new GameObject("Hud");
			new GameObject("Part").transform.parent = hud.transform;
			Level.Add<DisableIfNoPlayer>(hud);
		});
		// With no player in the scene, the hud and its child are gone after one frame.
		Host.Step(1f / 60);
		Assert.Null(GameObject.Find("Hud"));
		Assert.Null(GameObject.Find("Hud/Part"));
	}

	/// <summary>
	/// Adds a name-entry letter on a TextMesh object and hands it the shared table.
	/// </summary>
	static HighscoreNameEntry Letter(string name, Highscores highscores)
	{
		HighscoreNameEntry entry = Level.Add<HighscoreNameEntry>(Level.Obj(name, Vector3.zero, typeof(TextMesh)));
		entry.highscores = highscores;
		return entry;
	}

	[Fact]
	public void NameEntrySavesTheScoreAndTheTableShowsIt()
	{
		HighscoreNameEntry first = null, second = null, third = null;
		Scene.Reset();
		// Slot 0 holds ZED at 2000, so the new score of 1125 ranks second.
		PlayerPrefs.SetInt("Score0:score", 2000);
		PlayerPrefs.SetString("Score0:id", "ZED");
		Host.Build(() =>
		{
			Level.BuildPersistent();
			Highscores highscores = Level.Add<Highscores>(new GameObject("Highscores"));
			first = Letter("Letter1", highscores);
			second = Letter("Letter2", highscores);
			third = Letter("Letter3", highscores);
			// The letters form a chain in which each links to its neighbours and the third links
			// back to the first; only the first takes input at the start.
			first.canInput = true;
			first.nextEntry = second;
			second.prevEntry = first;
			second.nextEntry = third;
			third.prevEntry = second;
			third.firstEntry = first;
			third.last = true;
			HighscoreNameEntryTrigger trigger = Level.Add<HighscoreNameEntryTrigger>(new GameObject("Trigger"));
			trigger.last = third;
			trigger.fader = Fader("Fader").transform;
			Level.Add<RankText>(Level.Obj("Rank", Vector3.zero, typeof(TextMesh))).highscores = highscores;
		});
		ScoreKeeper.instance.ScoreEvent("collect", "apple", 1125, Vector3.zero);
		Host.Step(1f / 60);
		// Jump confirms a letter and passes input on, and Pop passes it back, so after this Pop
		// the first letter has input again.
		Scene.Press("Jump");
		Host.Run(0.15f);
		Scene.Press("Pop");
		Assert.True(first.canInput);
		Assert.False(second.canInput);
		Host.Run(0.15f);
		Scene.Press("Jump");
		// Holding up for 0.2 seconds turns A into B on the second letter; holding it for 0.45
		// seconds on the third goes two steps, to C.
		Input.SetAxis("Vertical", 1);
		Host.Run(0.2f);
		Input.SetAxis("Vertical", 0);
		Host.Run(0.25f);
		Assert.Equal("B", Scene.Text("Letter2"));
		Scene.Press("Jump");
		Input.SetAxis("Vertical", 1);
		Host.Run(0.45f);
		Input.SetAxis("Vertical", 0);
		Host.Run(0.25f);
		// Confirming the last letter saves ABC at 1125 in slot 1 and pushes the AAA that was there
		// down to slot 2. The rank shows #2, and Highscores loads 2.1 seconds later.
		Scene.Press("Jump");
		Assert.Equal("ABC", PlayerPrefs.GetString("Score1:id"));
		Assert.Equal(1125, PlayerPrefs.GetInt("Score1:score"));
		Assert.Equal("AAA", PlayerPrefs.GetString("Score2:id"));
		Assert.Equal("#2", Scene.Text("Rank"));
		Host.Run(2.1f);
		Assert.Equal("Highscores", Application.loadedLevelName);

		Host.Build(() =>
		{
			Highscores table = Level.Add<Highscores>(new GameObject("Table"));
			GameObject row = Level.Obj("Row", new Vector3(0, 100, 0), typeof(TextMesh));
			Level.Add<HighscoreNameEntry>(row).highscores = table;
			Level.Add<HighscoreEntryText>(row).highscores = table;
			GameObject mover = Level.Obj("Mover", Vector3.zero, typeof(Tweener));
			Level.Add<HighscoreTableMover>(mover);
			HighscoreTableMaker maker = Level.Add<HighscoreTableMaker>(new GameObject("Maker"));
			maker.scoreEntryToClone = row.transform;
			maker.highscores = table;
			maker.highscoreTableMover = mover.transform;
		});
		// The maker clones the row once per slot, numbered 01 to 20. Rows are 25 units apart, -475
		// over the 19 gaps; the mover starts at 360 and scrolls to about 0 within 10 seconds.
		Host.Step(1f / 60);
		Assert.Equal("01 ZED 2000", Scene.Text("Mover/ScoreEntry01"));
		Assert.Equal("02 ABC 1125", Scene.Text("Mover/ScoreEntry02"));
		Assert.Equal("20 AAA 0", Scene.Text("Mover/ScoreEntry20"));
		Assert.Equal(-475, GameObject.Find("ScoreEntry20").transform.localPosition.y - GameObject.Find("ScoreEntry01").transform.localPosition.y, 3);
		Assert.Equal(360, GameObject.Find("Mover").transform.localPosition.y, 0);
		Host.Run(10);
		Assert.InRange(GameObject.Find("Mover").transform.localPosition.y, 0, 1);
	}

	[Fact]
	public void RanksCountOnlyHigherScoresAndInsertionShiftsTheTableDown()
	{
		Scene.Build(() => { });
		Highscores table = Level.Add<Highscores>(new GameObject("Table"));
		Host.Step(1f / 60);
		table.highscores[0].Set("TOP", 500);
		table.highscores[1].Set("MID", 300);
		table.highscores[19].Set("LOW", 10);
		// 500 and 300 are already on the table, so a score of 300 is expected to rank 3, below the
		// existing 300 rather than ahead of it.
		ScoreKeeper.instance.Bonus("x", 300);
		Assert.Equal(3, table.GetHighscoreRank());
		// Inserting at index 2 shifts the rest down one: AAA moves to 3 and LOW, from the last
		// slot, drops off.
		table.AddNewHighscore("NEW");
		Assert.Equal(new[] { "TOP", "MID", "NEW", "AAA" }, new[] { table.highscores[0].id, table.highscores[1].id, table.highscores[2].id, table.highscores[3].id });
		Assert.Equal("AAA", table.highscores[19].id);
		Assert.Equal("NEW", PlayerPrefs.GetString("Score2:id"));
		// After PlayerData.Reset the score is 0, which gives rank 0 and shows as N/A; the saved
		// 300 stays in the table.
		PlayerData.Reset();
		Assert.Equal(0, table.GetHighscoreRank());
		Assert.Equal(300, table.highscores[2].score);
		RankText rank = Level.Add<RankText>(Level.Obj("Rank", Vector3.zero, typeof(TextMesh)));
		rank.highscores = table;
		Host.Step(1f / 60);
		Assert.Equal("N/A", Scene.Text("Rank"));
	}

	[Fact]
	public void TickerRowsStackFadeAndDie()
	{
		Scene.Build(() => { });
		Host.Step(1f / 60);
		foreach (string text in new[] { "one", "two", "three", "four" }) TextTicker.instance.NewTextEvent(text);
		// The four rows stack one unit apart, rows[0] at y -3 and rows[3] at 0. rows[3] is fully
		// opaque while rows[0] is capped at two thirds, and five seconds later every row is gone.
		Host.Run(2);
		GameObject[] rows = GameObject.FindGameObjectsWithTag("TextEvent");
		Assert.Equal(4, rows.Length);
		Assert.Equal(-3, rows[0].transform.position.y, 2);
		Assert.Equal(0, rows[3].transform.position.y, 2);
		Assert.Equal(2f / 3, ((TextEvent)rows[0].GetComponent(typeof(TextEvent))).maximumAlpha, 3);
		Assert.Equal(1, rows[3].renderer.material.color.a, 2);
		Host.Run(5);
		Assert.Empty(GameObject.FindGameObjectsWithTag("TextEvent"));
	}

	[Fact]
	public void TheHelpBoxPopsUpWhileThePlayerIsInItsTrigger()
	{
		GameObject p = Scene.Beach();
		HelpBox help = null;
		Host.Build(() => help = HelpBox(new Vector3(0, 5, 0)));
		TriggerHelpBox trigger = Scene.Trigger<TriggerHelpBox>(p.transform.position, new Vector3(2, 2, 1));
		trigger.helpText = "Press Pop!";
		trigger.showButtonIcon = true;
		// While the player stands in the trigger, the box rises to y 5 showing the trigger's text
		// and button icon; walking out sends it down to -95.
		Host.Run(0.6f);
		Assert.Equal(5, help.transform.position.y, 3);
		Assert.Equal("Press Pop!", Scene.Text("HelpBox/HelpText"));
		Assert.True(help.buttonIcon.renderer.enabled);
		Scene.Walk(1, 1);
		Host.Run(0.5f);
		Assert.Equal(-95, help.transform.position.y, 3);
		// testhelpbox shows its own text on Pop and hides the box again on Jump.
		Level.Add<testhelpbox>(new GameObject("Test"));
		Host.Step(1f / 60);
		Scene.Press("Pop");
		Host.Run(0.5f);
		Assert.Equal("Press X to Poop.", Scene.Text("HelpBox/HelpText"));
		Assert.Equal(5, help.transform.position.y, 3);
		Scene.Press("Jump");
		Host.Run(0.5f);
		Assert.Equal(-95, help.transform.position.y, 3);
	}
}
