/*
 * Sends one hint, a state and a strength, to the moon the first time the player enters this
 * trigger; later entries are ignored.
 */
using UnityEngine;
using System;

[Serializable]
public class TriggerMoon : MonoBehaviour {
    public Moon moon;
    public MoonState moonState = MoonState.Idle;
    public float strength = 1.0f;
    private bool triggered = false;

    public void Start() {
    }

    public void OnTriggerEnter(Collider other) {
      if(!triggered && other.gameObject.tag == "Player") {
        moon.HintState(moonState, strength);
        triggered = true;
      }
    }

    public void Main() { }
}
