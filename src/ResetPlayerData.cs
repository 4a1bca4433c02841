/*
 * Resets all run state through PlayerData.Reset when the hosting scene starts.
 */
using UnityEngine;
using System;

[Serializable]
public class ResetPlayerData : MonoBehaviour {
    public void Start() {
      PlayerData.Reset();
    }

    public void Main() { }
}
