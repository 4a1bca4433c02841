/*
 * Defines only an empty Awake and Main, so adding it has no effect.
 */
using UnityEngine;
using System;

[Serializable]
public class TestPlayerData : MonoBehaviour {
    public void Awake() {
    }

    public void Main() { }
}
