/*
 * Builds the game's scenes in code through Host. RegisterScenes appends each name in Scenes as a
 * scene, and BuildBeach is the only builder that is not empty. BuildBeach first calls
 * BuildPersistent to make the manager objects. It then uses the small factories, each of which
 * creates a GameObject, adds components through Add and sets their public fields. One Effect
 * prefab is made per build and passed to the player, the collectibles and the crab. Objects passed
 * to Host.Prefab are templates that are kept out of the scene.
 */
using System;
using UnityEngine;

/// <summary>
/// Builds scenes in code as the game's scene files would hold them. Art and sound are blank
/// placeholders.
/// </summary>
public static class Level
{
	/// <summary>
	/// Registration order sets each scene's build index, so Logos is 0 and Beach is 4.
	/// </summary>
	public static readonly string[] Scenes = { "Logos", "Login", "Attract", "Map", "Beach", "Cave", "Cave2", "Boat", "ClockTower", "GameOver", "Highscores" };

	/// <summary>Registers every scene in build order; Beach is built, the others are empty.</summary>
	public static void RegisterScenes()
	{
		// Casting one branch to Action gives the conditional a type that both the method group and
		// the lambda convert to.
		foreach (string scene in Scenes) Host.RegisterScene(scene, scene == "Beach" ? (Action)BuildBeach : () => { });
	}

	public static GameObject Obj(string name, Vector3 position, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		go.transform.position = position;
		return go;
	}

	public static T Add<T>(GameObject go) where T : Component { return (T)go.AddComponent(typeof(T)); }

	public static BoxCollider Box(GameObject go, Vector3 size, bool trigger)
	{
		BoxCollider box = Add<BoxCollider>(go);
		// The size is in the object's local units, so the object's scale multiplies it, as with
		// the crab.
		box.size = size;
		box.isTrigger = trigger;
		// Triggers sit on the raycast-ignoring layer so walkers look through them.
		if (trigger) go.layer = 2;
		return box;
	}

	public static GameObject Effect()
	{
		// The effect is a prefab, and its Expire gets a lifeTime of 0.5 s, a public field that
		// each instance copies.
		GameObject fx = Host.Prefab(new GameObject("Effect", typeof(Renderer)));
		Add<Expire>(fx).lifeTime = 0.5f;
		return fx;
	}

	/// <summary>The objects every level keeps: global state, score, sounds, ticker, timer, music.</summary>
	public static void BuildPersistent()
	{
		// Global, RecordKeeper and ScoreKeeper destroy their object in Awake when an instance
		// already exists, and otherwise survive scene loads, so building Beach again keeps the
		// first copies.
		Add<Global>(new GameObject("Global"));
		Add<PlayerData>(new GameObject("PlayerData"));
		Add<ScoreKeeper>(new GameObject("ScoreKeeper"));
		Add<RecordKeeper>(new GameObject("RecordKeeper"));
		GameObject sounds = new GameObject("GameSounds");
		GameSounds gameSounds = Add<GameSounds>(sounds);
		gameSounds.backgroundLoop = Add<AudioSource>(sounds);
		gameSounds.player = Add<SoundPlayer>(new GameObject("SoundPlayer"));
		// SoundPlayer.Play matches clips by name, so these strings are the sound names callers
		// must pass; a name that is not listed plays nothing.
		string[] names = { "playerJump", "playerLand", "playerHit", "playerSpawn", "playerCollectFruit", "popIn", "popOut", "playerCheckpoint", "playerTimeBonus", "lever", "crabDie", "crabRepeat", "batRepeat", "cronieRepeat" };
		gameSounds.player.clips = Array.ConvertAll(names, n => new AudioClip(n));
		// The tag is copied to each instance, which is how Program.Report finds the ticker rows.
		GameObject textEvent = Host.Prefab(new GameObject("TextEvent", typeof(TextMesh), typeof(Renderer)));
		textEvent.tag = "TextEvent";
		TextTicker ticker = Add<TextTicker>(new GameObject("TextTicker"));
		ticker.textEventPrefab = Add<TextEvent>(textEvent);
		ticker.tickerAnchor = TextTickerAnchor.TopCenter;
		Add<GlobalUpdate>(new GameObject("GlobalUpdate"));
		Add<GameMusic>(new GameObject("GameMusic")).musicClip = new AudioClip("music");
	}

	public static GameObject Player(Vector3 position, GameObject effect)
	{
		GameObject player = Obj("Player", position, typeof(Renderer), typeof(CharacterController));
		player.tag = "Player";
		CharacterController cc = (CharacterController)player.GetComponent(typeof(CharacterController));
		// If center stays at zero, a 1.6 high capsule placed at y 1 spans y 0.2 to 1.8, above the
		// ground's top at y 0.
		cc.height = 1.6f;
		cc.radius = 0.4f;
		AnimationManager2D anim = Add<AnimationManager2D>(player);
		string[] names = { "Idle", "Walk", "Jump", "JumpEnd", "Fall", "Land", "Die" };
		anim.animations = Array.ConvertAll(names, n => new AnimationData { animName = n });
		Add<Tweener>(player);
		Add<PlatformerController>(player).spawnEffect = effect;
		Add<PopController>(player).hitEffect = effect;
		return player;
	}

	public static GameObject Camera(GameObject target)
	{
		GameObject cam = Obj("Main Camera", new Vector3(0, 1, -10), typeof(Camera), typeof(Tweener));
		cam.tag = "MainCamera";
		TrackAxis track = Add<TrackAxis>(cam);
		track.target = target.transform;
		track.axis = Axis.XY;
		return cam;
	}

	public static CheckPoint CheckPoint(Vector3 position, int index)
	{
		GameObject go = Obj("CheckPoint" + index, position);
		Box(go, new Vector3(2, 3, 1), true);
		GameObject flag = Obj("Flag", position, typeof(Tweener));
		flag.transform.parent = go.transform;
		CheckPoint cp = Add<CheckPoint>(go);
		cp.index = index;
		cp.flag = (Tweener)flag.GetComponent(typeof(Tweener));
		return cp;
	}

	public static Collectible Collectible(Vector3 position, CollectType type, GameObject effect)
	{
		GameObject go = Obj(type.ToString(), position, typeof(Renderer));
		Box(go, new Vector3(0.6f, 0.6f, 1), true);
		Collectible c = Add<Collectible>(go);
		c.collectType = type;
		c.collectEffect = effect;
		return c;
	}

	public static Poppable Poppable(string name, Vector3 position, PopLayer inLayer, PopLayer outLayer)
	{
		GameObject go = Obj(name, position, typeof(Renderer));
		// Unlike the collectibles and the crab, the box is solid: it is not a trigger, so it keeps
		// its layer and blocks.
		Box(go, Vector3.one, false);
		Poppable p = Add<Poppable>(go);
		p.inPopLayer = inLayer;
		p.outPopLayer = outLayer;
		return p;
	}

	public static GameObject Crab(Vector3 position, GameObject effect)
	{
		GameObject crab = Obj("Crab", position, typeof(Renderer));
		crab.transform.localScale = new Vector3(0.8f, 0.5f, 1);
		// A unit trigger box scaled by localScale covers 0.8 by 0.5 world units.
		Box(crab, Vector3.one, true);
		Add<BasicWalker>(crab).walkSpeed = 0.2f;
		Killable k = Add<Killable>(crab);
		k.enemyType = "crab";
		k.record = "Total Crabs Killed";
		k.points = 500;
		Add<PopController>(crab).hitEffect = effect;
		Poppable p = Add<Poppable>(crab);
		p.inPopLayer = PopLayer.MG;
		p.outPopLayer = PopLayer.BG;
		return crab;
	}

	/// <summary>
	/// Each HUD text becomes a child of the given transform; Program.Text later finds it by this
	/// name and reads its TextMesh.
	/// </summary>
	public static T Hud<T>(string name, Transform parent) where T : Component
	{
		GameObject go = new GameObject(name, typeof(TextMesh), typeof(Renderer));
		go.transform.parent = parent;
		return Add<T>(go);
	}

	/// <summary>The first beach: ground, checkpoints, fruit, a time bonus, a poppable box and a crab.</summary>
	public static void BuildBeach()
	{
		// Awake runs in creation order once Host.Build finishes, so the persistent managers wake
		// before the level's objects.
		BuildPersistent();
		Add<ResetPlayerData>(new GameObject("NewGame"));
		GameObject effect = Effect();
		GameObject player = Player(new Vector3(0, 1, 0), effect);
		GameObject cam = Camera(player);
		// The ground is 60 wide and centered at x 15, so it spans x -15 to 45 with its top at y 0;
		// the wall at x 20 rises from y 0 to 3.
		Box(Obj("Ground", new Vector3(15, -0.5f, 0)), new Vector3(60, 1, 1), false);
		Box(Obj("Wall", new Vector3(20, 1.5f, 0)), new Vector3(1, 3, 1), false);
		CheckPoint(new Vector3(0, 1, 0), 1);
		CheckPoint(new Vector3(14, 1, 0), 2);
		Collectible(new Vector3(3, 0.5f, 0), CollectType.Fruit, effect);
		Collectible bonus = Collectible(new Vector3(5, 0.5f, 0), CollectType.TimeBonus, effect);
		bonus.collectPoints = 5;
		bonus.index = 0;
		GameObject display = Host.Prefab(new GameObject("TimeBonusDisplay", typeof(TextMesh), typeof(Renderer)));
		Add<TimeBonusDisplay>(display);
		bonus.prefabDisplay = display.transform;
		Poppable("Box", new Vector3(9, 0.5f, 0), PopLayer.BG, PopLayer.MG);
		Crab(new Vector3(9, 0.45f, 0), effect);
		Hud<ScoreGUIDisplay>("Score", cam.transform);
		Hud<Timer>("Timer", cam.transform);
		Hud<FruitText>("Apples", cam.transform);
	}
}
