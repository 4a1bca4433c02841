/*
 * While the timer runs, each frame counts PlayerData.timeLeft down by the frame time. Once it goes
 * below zero, the timer stops, timeLeft is clamped to zero and the player goes to GameOver. Ctrl+F
 * toggles fullscreen at the current size.
 */
using UnityEngine;

[System.Serializable]
public class GlobalUpdate : MonoBehaviour {
	public GlobalUpdate(){
	}
	public void Update (){
		if (PlayerData.timerState == TimerState.Running && PlayerData.timeLeft > 0.0f) {
			PlayerData.timeLeft -= Time.deltaTime;
			if (PlayerData.timeLeft < 0.0f) {
				PlayerData.timerState = TimerState.Stopped;
				PlayerData.timeLeft = 0.0f;
				PlayerData.TransitionMapLocation(MapLocation.GameOver);
			}
		}
		if (Input.GetKeyDown(KeyCode.F)){
			if (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl)) {
				Screen.SetResolution(Screen.width, Screen.height, !Screen.fullScreen, 60);
			}
		}
	}
	public void Main (){
	}
}
