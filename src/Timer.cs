/*
 * Shows PlayerData.timeLeft as minutes and seconds on a TextMesh and adds received time bonuses to
 * it. Each frame UpdateTime splits the time. When the time drops into the last ten seconds, it
 * creates a warning and starts the blinking. From then on it creates a countdown message whenever
 * the seconds change. The text is rebuilt only when the seconds differ from the last ones shown.
 */
using UnityEngine;

[System.Serializable]
public class Timer : MonoBehaviour {
 private TextMesh textMesh;
 private int mins = 0;
 private int secs = 0;
 private int lastSecs = 0;
 private float flickerTimer = 0;
 private bool flicker = false;
 private float flickerBlinkTime = .25f;
 private bool TEST_TIMER_WARNING = false;
 private bool doCountdown = false;
 public string pre = string.Empty;
 public void Awake() {
  textMesh = (TextMesh)GetComponent(typeof(TextMesh));
  
  //for testing
  if(TEST_TIMER_WARNING)PlayerData.timeLeft = 12;
  
  UpdateTime();
  RefreshText();
 }
 
 public void Start() {
  Messenger.instance.Listen("player",this);
 }
 
 public void Update() {
  UpdateTime();
  if(lastSecs != secs)
   RefreshText();
   
  if(doCountdown) {
   flickerTimer += Time.deltaTime;
   if(flickerTimer > flickerBlinkTime) {
    flickerTimer -= flickerBlinkTime;
    flicker = !flicker;
    // Toggles visibility every flickerBlinkTime seconds, which is 0.25 s by default.
    renderer.enabled = flicker;
   }
  }
  
  if(PlayerData.recordDemo)
   renderer.enabled = false;
 }
 
 public void UpdateTime() {
  
  //testing
  if(TEST_TIMER_WARNING)PlayerData.timeLeft -= Time.deltaTime;
  
  float lastSec = secs;
  
  mins = (int)PlayerData.timeLeft/60;
  // The value is truncated before dividing, so 75.8 s gives 1 min 15 s, which RefreshText shows as
  // 1:15; a seconds value of 5 is padded to 05.
  secs = (int)PlayerData.timeLeft - (mins*60);
  
  // Requiring lastSec above 10 makes the warning fire on the single frame the seconds fall from 11
  // or more to 10 or less.
  if(lastSec > 10 && mins == 0 && secs <= 10) {
   Debug.Log("mins: "+mins);
   if(TEST_TIMER_WARNING)Debug.Log("Sending Timer Warning Message");
   MessageTimerWarning msg = new MessageTimerWarning();
   doCountdown = true;
  }
  
  if(doCountdown) {
   if(lastSec != secs) {
    if(TEST_TIMER_WARNING)Debug.Log("Sending Timer Countdown Message: "+secs);
    MessageTimerCountdown msg = new MessageTimerCountdown(secs);
   }
  }
 }
 
 public void RefreshText() {
  string formattedSecs = pre + mins + ":";
  if(secs < 10) 
   formattedSecs += "0";
  formattedSecs += secs;
  textMesh.text = formattedSecs;
  
  lastSecs = secs;
 }
 
 public void _PlayerCollectTimeBonus(MessagePlayerCollectTimeBonus msg) {
  Debug.Log("Got time bonus!");
  PlayerData.timeLeft += msg.time;
 }
}
