/*
 * Keeps one persistent object that tracks run-wide state, awards score and achievements, and
 * records progress in the player profile. Most state is static: the countdown timer, base fruit
 * points, the current and next map location, and the cleared flag read by GetScore and
 * CalculateBonuses. The instance holds the score multiplier and per-life counters. Awake keeps the
 * first copy across scene loads and removes later ones. Player and enemy handlers update
 * RecordKeeper and ScoreKeeper, and Reset needs an instance because it clears that instance's
 * counters.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class PlayerData : MonoBehaviour {
    public static bool playingFromBeginning = false;
    public static bool recordDemo = false;
    /// <summary>
    /// Starting value for timeLeft when ResetTimer runs: 5*60 = 300.
    /// </summary>
    public static int totalTime = 5*60;
    public static TimerState timerState = TimerState.Stopped;
    public static bool cleared = false;
    /// <summary>
    /// Counts down from totalTime. OnLevelWasLoaded compares it with 60, 120 and 180, and once
    /// cleared is set GetScore adds its whole part.
    /// </summary>
    public static float timeLeft = 5*60;
    /// <summary>
    /// ScoreEvent applies this to every base point value, so applePoints 750 becomes 1125.
    /// </summary>
    public float globalScoreMultiply = 1.5f;
    /// <summary>
    /// Base points per fruit, before the multiplier.
    /// </summary>
    public static int applePoints = 750;
    public static int bananaPoints = 2500;
    public static int cherryPoints = 10000;
    public int checkpointPoints = 3500;
    /// <summary>
    /// Set when level 5 or 6 loads; CalculateBonuses turns it into the beatenpath bonus.
    /// </summary>
    [HideInInspector] public bool secondaryPathUsed = false;

    public static PlayerData instance;
    public static MapLocation mapLocation;
    public static MapLocation nextMapLocation;
    
    // stats for achievements
    private int checkpointsSinceDeath = 0;
    private int killsSinceDeath = 0;
    /// <summary>
    /// Starts true so the first level entered cannot award the no-death achievement; a checkpoint
    /// respawn sets it back to true.
    /// </summary>
    private bool diedInLevel = true;


    public void Awake() {
      // A copy from a later scene is destroyed. Disabling it stops Unity from running its Start,
      // so it never registers a second time with Messenger.
      if(instance) { 
        Destroy(gameObject);
        enabled = false;
      }       
      else {
        // Keeps the first copy, and with it the instance counters, alive across level loads.
        DontDestroyOnLoad(this);
        instance = this;
      }
    }

    public IEnumerator Start() {
      Messenger.instance.Listen("player", this);
      Messenger.instance.Listen("enemy", this);
      // The 30-second wait comes after both Listen calls, so event handling starts at once and
      // only the later call is delayed.
      yield return new WaitForSeconds(30);
      DoBetaAndLaunchAchievements();
    }

    public void DoBetaAndLaunchAchievements() {
    }

    public void _PlayerSpawn(MessagePlayerSpawn msg) {
      // Each level keeps one character per checkpoint in the profile, set to '1' once reached. All
      // four strings are read so the completion check below can see every level, not just the
      // current one.
      string sCP = Evvivan.instance.profile.GetString("checkpointsBeach1", "00000");
      string cCP = Evvivan.instance.profile.GetString("checkpointsCave1", "000000");
      string cCP2 = Evvivan.instance.profile.GetString("checkpointsCave2", "000000");
      string ctCP = Evvivan.instance.profile.GetString("checkpointsClockTower1", "00000000");
      char[] charArray = null;
      switch(Application.loadedLevelName) { 
        case "Beach":
          charArray = sCP.ToCharArray();
          // A fresh level entry marks the first slot; a respawn marks its checkpoint's slot, as
          // index is one-based. Index 3 in Cave turns 000000 into 001000.
          if(msg.newLevel) charArray[0] = '1';
          else charArray[msg.player.checkPoint.index-1] = '1';
          sCP = new string(charArray);
          Evvivan.instance.profile.SetString("checkpointsBeach1", sCP);
          break;
        case "Cave":
          charArray = cCP.ToCharArray();
          if(msg.newLevel) charArray[0] = '1';
          else charArray[msg.player.checkPoint.index-1] = '1';
          cCP = new string(charArray);
          Evvivan.instance.profile.SetString("checkpointsCave1", cCP);
          break;
        case "Cave2":
          charArray = cCP2.ToCharArray();
          if(msg.newLevel) charArray[0] = '1';
          else charArray[msg.player.checkPoint.index-1] = '1';
          cCP2 = new string(charArray);
          Evvivan.instance.profile.SetString("checkpointsCave2", cCP2);
          break;
        case "ClockTower":
          charArray = ctCP.ToCharArray();
          if(msg.newLevel) charArray[0] = '1';
          else charArray[msg.player.checkPoint.index-1] = '1';
          ctCP = new string(charArray);
          Evvivan.instance.profile.SetString("checkpointsClockTower1", ctCP);
          break;
      }
      // Fires only when every checkpoint of all four levels has been reached across play.
      if(sCP == "11111" && cCP == "111111" && cCP2 == "111111" && ctCP == "11111111") EvvivanAchievements.instance.StartCoroutine(EvvivanAchievements.instance.Did(131));
      // newLevel means a level entry rather than a respawn. Entering with diedInLevel still false
      // awards the no-death achievement for the level just finished.
      if(msg.newLevel) {
        if(diedInLevel == false) EvvivanAchievements.instance.StartCoroutine(EvvivanAchievements.instance.Did(139));
        diedInLevel = false;
      } else {
        // A spawn that is not a new level counts as a death, so the per-life counters restart.
        checkpointsSinceDeath = 0;
        killsSinceDeath = 0;
        diedInLevel = true;
      }
    }

    public void _PlayerCheckpoint(MessagePlayerCheckpoint msg) {
      Vector3 position = msg.player.transform.position;
      // Goes through ScoreEvent, so 3500 base points become 5250 at the default multiplier. The
      // returned combo drives the ticker text and the combo achievement.
      DataScoreEvent dataScoreEvent = PlayerData.ScoreEvent("checkpoint", string.Empty, checkpointPoints, position);
      RecordKeeper.instance.AddTo("Total Checkpoints Reached");
      TextTicker.instance.NewTextEvent("Checkpoint Reached! x" + dataScoreEvent.combo);
      if(dataScoreEvent.combo >= 3) EvvivanAchievements.instance.StartCoroutine(EvvivanAchievements.instance.Did(140));
      checkpointsSinceDeath++;      
      // Equality makes this fire once per life, on the fifth checkpoint since the last death.
      if(checkpointsSinceDeath == 5) EvvivanAchievements.instance.StartCoroutine(EvvivanAchievements.instance.Did(137));
      CheckScoreAchievements();
    }     

    public void _PlayerCollectFruit(MessagePlayerCollectFruit msg) {
      Vector3 position = msg.fruit.transform.position;
      CollectFruit(msg.fruit.fruit, position);
    }

    public void _PlayerCollectTimeBonus(MessagePlayerCollectTimeBonus msg) {
      string bonusString = Evvivan.instance.profile.GetString("collectedBonuses", "00000000000000");
      // A stored string of the wrong length is replaced with fourteen zeros, so a bonus index from
      // 0 to 13 stays in range.
      if(bonusString.Length != 14) bonusString = "00000000000000";
      char[] charArray = bonusString.ToCharArray();
      charArray[msg.bonus.index] = '1';
      bonusString = new string(charArray);
      Evvivan.instance.profile.SetString("collectedBonuses", bonusString);
      if(bonusString == "11111111111111") EvvivanAchievements.instance.StartCoroutine(EvvivanAchievements.instance.Did(132));
    }

    public void _EnemyKilled(MessageEnemyKilled msg) {
      // Objects not flagged for scoring give no score, record or achievement progress.
      if(!msg.killableObject.scoreKill) return;
      killsSinceDeath++;
      // Fires on exactly the tenth scoring kill since the last death.
      if(killsSinceDeath == 10) EvvivanAchievements.instance.StartCoroutine(EvvivanAchievements.instance.Did(138));
      DataScoreEvent dataScoreEvent = PlayerData.ScoreEvent("kill", msg.killableObject.enemyType, msg.killableObject.points, msg.killableObject.transform.position);
      RecordKeeper.instance.AddTo("Total Enemies Killed");
      DataRecord dataRecord = RecordKeeper.instance.AddTo(msg.killableObject.record);
      TextTicker.instance.NewTextEvent(Helpers.Capitalize(msg.killableObject.enemyType) + " Killed! x" + dataScoreEvent.combo);
      // Uses the crab record's global value, so kills from all games count toward the 100.
      if(msg.killableObject.enemyType == "crab" && dataRecord.GetGlobal() >= 100) EvvivanAchievements.instance.StartCoroutine(EvvivanAchievements.instance.Did(130));
      CheckScoreAchievements();
    }

    public IEnumerator OnLevelWasLoaded(int level) {
      // Yields one frame before doing the work.
      yield return 0;
      // Levels 4 to 8 map to slots 0 to 4 of visitedLevels, so loading level 6 sets the third
      // character.
      if(level > 3 && level < 9) {
        RecordKeeper.instance.AddTo("Total Levels Started");
        string visitedLevelsString = Evvivan.instance.profile.GetString("visitedLevels", "00000");
        char[] charArray = visitedLevelsString.ToCharArray();
        charArray[level-4] = '1';
        visitedLevelsString = new string(charArray);
        // The check runs on the updated string before it is written back; the profile is saved at
        // the end of this method.
        if(visitedLevelsString == "11111") EvvivanAchievements.instance.StartCoroutine(EvvivanAchievements.instance.Did(126));
        Evvivan.instance.profile.SetString("visitedLevels", visitedLevelsString);
      }
      if(level == 5 || level == 6) secondaryPathUsed = true;
      if(level == 5) EvvivanAchievements.instance.StartCoroutine(EvvivanAchievements.instance.Did(133));
      // Level 9 awards completion plus tiered time achievements. The thresholds nest, so 130 left
      // awards 122, 123 and 124.
      if(level == 9) {
        EvvivanAchievements.instance.StartCoroutine(EvvivanAchievements.instance.Did(122));
        if(PlayerData.timeLeft >= 60) {
          EvvivanAchievements.instance.StartCoroutine(EvvivanAchievements.instance.Did(123));
          if(PlayerData.timeLeft >= 120) {
            EvvivanAchievements.instance.StartCoroutine(EvvivanAchievements.instance.Did(124));
            if(PlayerData.timeLeft >= 180) EvvivanAchievements.instance.StartCoroutine(EvvivanAchievements.instance.Did(125));
          }
        }
      }
      Evvivan.instance.SaveProfile();
    }

    public static void Reset() {
      Debug.Log("called PlayerData:Reset()");

      // Constructed and discarded; any effect comes from the MessageNewGame constructor.
      new MessageNewGame();

      ResetTimer();

      ResetFruit();

      // Start on the first map location.
      mapLocation = MapLocation.Beach1;
      // Both the current and the pending location go back to the start, so GoNextMapLocation
      // cannot carry an old target into a new run.
      nextMapLocation = MapLocation.Beach1;
      
      // Reset stats for achievements
      instance.checkpointsSinceDeath = 0;
      // Reset is static but writes these instance fields, so it needs the persistent instance to
      // exist.
      instance.killsSinceDeath = 0;
      instance.diedInLevel = true;
    }

    public static void ResetFruit() {
      cleared = false;
    }

    public static void ResetTimer() {
      Debug.Log("called ResetTimer");
      // Restores timeLeft to totalTime (300 by default) and restarts the countdown.
      timeLeft = PlayerData.totalTime;
      timerState = TimerState.Running;
    }

    public static void GoNextMapLocation() {
      // Commits the pending location chosen by TransitionMapLocation, then streams the level
      // mapped to it.
      mapLocation = nextMapLocation;
      Debug.Log("calling stream level for scene: " + PlayerData.GetLevelNameForMapLocation(PlayerData.mapLocation));
      Global.use.StartCoroutine(Global.use.StreamLevel(PlayerData.GetLevelNameForMapLocation(PlayerData.mapLocation)));
    }

    // Stream the "Map" level with the given map location
    // as the goal.
    public static void TransitionMapLocation(MapLocation mapLocation) {
      // The parameter shadows the static field of the same name, so only nextMapLocation changes
      // here. mapLocation keeps its old value until GoNextMapLocation.
      nextMapLocation = mapLocation;
      Global.use.StartCoroutine(Global.use.StreamLevel("Map"));
    }

    // Returns the name of the level that corresponds to the given map location.
    public static string GetLevelNameForMapLocation(MapLocation mapLocation) {
      string levelName = string.Empty;
    
      switch(mapLocation) {
        case MapLocation.Beach1:
          levelName = "Beach";
          break;
        case MapLocation.Boat1:
          levelName = "Boat";
          break;
        case MapLocation.Cave1:
          levelName = "Cave";
          break;
        case MapLocation.Cave2:
          levelName = "Cave2";
          break;
        case MapLocation.ClockTower1:
          levelName = "ClockTower";
          break;
        case MapLocation.GameOver:
          levelName = "GameOver";
          break;
      }
    
      // An unlisted location logs a warning and returns string.Empty.
      if(levelName == string.Empty) Debug.Log("Warning: MapLocation not recognized");
      return levelName;
    }

    public static int GetNumFruits(Fruit fruit) {
      int numFruit = 0;
      switch(fruit) {
        case Fruit.Apple:
          numFruit = (int) RecordKeeper.instance.GetValue("Total Apples Collected");
          break;
        case Fruit.Banana:
          numFruit = (int) RecordKeeper.instance.GetValue("Total Bananas Collected");
          break;
        case Fruit.Cherry:
          numFruit = (int) RecordKeeper.instance.GetValue("Total Cherries Collected");
          break;
      }
      // Any other fruit value returns 0; stored record values are truncated to int.
      return numFruit;
    }
    
    public static DataScoreEvent ScoreEvent(string type, string variant, int points, Vector3 position) {
      // The scaled value is truncated toward zero: 750 * 1.5 = 1125 and 2500 * 1.5 = 3750. This
      // needs the instance to exist.
      points = (int) (points * instance.globalScoreMultiply);
      return ScoreKeeper.instance.ScoreEvent(type, variant, points, position);
    }
    
    public static void CollectFruit(Fruit fruit, Vector3 position) {
      RecordKeeper.instance.AddTo("Total Fruit Collected");
      DataScoreEvent dataScoreEvent = null;
      switch(fruit) {
        case Fruit.Apple:
          dataScoreEvent = PlayerData.ScoreEvent("collect", "apple", PlayerData.applePoints, position);
          RecordKeeper.instance.AddTo("Total Apples Collected");
          break;
        case Fruit.Banana:
          dataScoreEvent = PlayerData.ScoreEvent("collect", "banana", PlayerData.bananaPoints, position);
          RecordKeeper.instance.AddTo("Total Bananas Collected");
          break;
        case Fruit.Cherry:
          dataScoreEvent = PlayerData.ScoreEvent("collect", "cherry", PlayerData.cherryPoints, position);
      	  // Only cherries check a per-game count: the fourth cherry in a game, and each one after
      	  // it, fires the achievement.
      	  DataRecord dataRecord = RecordKeeper.instance.AddTo("Total Cherries Collected");
      	  if(dataRecord.GetGame() >= 4) EvvivanAchievements.instance.StartCoroutine(EvvivanAchievements.instance.Did(121));
          break;
      }
      // The message uses the fruit enum's name, and the ticker is skipped when no TextTicker is
      // present.
      if(TextTicker.instance) TextTicker.instance.NewTextEvent(fruit + " Collected! x" + dataScoreEvent.combo);
      // Combo achievements use equality, so each fires when the combo hits exactly 10, 15 or 25.
      if(dataScoreEvent.combo == 10) EvvivanAchievements.instance.StartCoroutine(EvvivanAchievements.instance.Did(127));
      if(dataScoreEvent.combo == 15) EvvivanAchievements.instance.StartCoroutine(EvvivanAchievements.instance.Did(128));
      if(dataScoreEvent.combo == 25) EvvivanAchievements.instance.StartCoroutine(EvvivanAchievements.instance.Did(129));
      CheckScoreAchievements();
    }
      
    public static int GetScore() {
      int total = ScoreKeeper.instance.scoresGame.total;
      // Remaining time counts as points only after the level is cleared; 42.7 left adds 42.
      if(cleared) total += (int) timeLeft;
      return total;
    }
      
    public static void CalculateBonuses() {
    	int apples = (int) RecordKeeper.use.GetValue("Total Apples Collected");
    	int bananas = (int) RecordKeeper.use.GetValue("Total Bananas Collected");
    	int cherries = (int) RecordKeeper.use.GetValue("Total Cherries Collected");
    	int fruit = (int) RecordKeeper.use.GetValue("Total Fruit Collected");
    	int crabs = (int) RecordKeeper.use.GetValue("Total Crabs Killed");
    	int cronies = (int) RecordKeeper.use.GetValue("Total Cronies Killed");
    	int bats = (int) RecordKeeper.use.GetValue("Total Bats Killed");
    	int kills = (int) RecordKeeper.use.GetValue("Total Enemies Killed");
    	int checkpointsReached = (int) RecordKeeper.use.GetValue("Total Checkpoints Reached");
    	int deaths = (int) RecordKeeper.use.GetValue("Total Deaths");
    	int levelsStarted = (int) RecordKeeper.use.GetValue("Total Levels Started");
    	if(apples > 0 && bananas > 0 && cherries > 0) ScoreKeeper.instance.Bonus("inspector");
    	if(levelsStarted >= 3) ScoreKeeper.instance.Bonus("farwide");
    	if(crabs >= 10) ScoreKeeper.instance.Bonus("crab");
    	if(instance.secondaryPathUsed) ScoreKeeper.instance.Bonus("beatenpath");
    	if(bananas >= 15) ScoreKeeper.instance.Bonus("bananarama");
    	if(fruit >= 100) ScoreKeeper.instance.Bonus("basket");
    	if(kills >= 15) ScoreKeeper.instance.Bonus("terror");
    	// The time bonus is timeLeft times 1000, truncated, so 42.7 left gives 42700.
    	if(cleared) ScoreKeeper.instance.Bonus("time", (int) (timeLeft*1000));
    	CheckScoreAchievements();
    }

    public static void CheckScoreAchievements() {
      // Thresholds are strict, so a total of exactly 200000 does not qualify. Each call runs all
      // three checks again.
      if(ScoreKeeper.instance.scoresGame.total > 200000) EvvivanAchievements.instance.StartCoroutine(EvvivanAchievements.instance.Did(134));
      if(ScoreKeeper.instance.scoresGame.total > 500000) EvvivanAchievements.instance.StartCoroutine(EvvivanAchievements.instance.Did(135));
      if(ScoreKeeper.instance.scoresGame.total > 1000000) EvvivanAchievements.instance.StartCoroutine(EvvivanAchievements.instance.Did(136));
    }

    public void Main() { }
}
