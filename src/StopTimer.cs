/*
 * Holds the shared timer stopped by setting it in Start and again every frame while enabled.
 */
using UnityEngine;
using System;

[Serializable]
public class StopTimer : MonoBehaviour {
    public void Start() {
      PlayerData.timerState = TimerState.Stopped;
    }

    public void Update() {
      PlayerData.timerState = TimerState.Stopped;
    }

    public void Main() { }
}
