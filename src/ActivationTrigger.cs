/*
 * Relays a player's entry into this trigger to each target as a SendMessage call picked by mode:
 * Activate, Deactivate, or a custom method name. In OnWhileInTrigger mode, entry sends Activate
 * and OnTriggerExit sends Deactivate, so targets stay on only while the player is inside. With
 * triggerOnlyOnce set, a latch blocks all later entries and exits once the first full cycle ends.
 */
using UnityEngine;
using System;

[Serializable]
public class ActivationTrigger : MonoBehaviour {

    public Transform[] targets = new Transform[1];
    public ActivationMode mode = ActivationMode.Activate;
    public string customMessage;
    public string soundToPlay;
    public bool triggerOnlyOnce = true;
    private bool triggeredOnce = false;

    public void OnTriggerEnter(Collider col) {
      if(!enabled) return;
      // Once latched, both enter and exit are ignored for the rest of this component's life.
      if(triggerOnlyOnce && triggeredOnce) return;
      if(col.gameObject.tag == "Player") {
        if(soundToPlay == "lever") GameSounds.instance.Lever(transform.position);
        for(int i=0; i<targets.Length; i++) {
          if(targets[i]) {
            GameObject targetGO = targets[i].gameObject;
            if(targetGO) {
              if(mode == ActivationMode.Activate || mode == ActivationMode.OnWhileInTrigger)
                targetGO.SendMessage("Activate", null, SendMessageOptions.DontRequireReceiver);
              else if(mode == ActivationMode.Deactivate)
                targetGO.SendMessage("Deactivate", SendMessageOptions.DontRequireReceiver);
              else if(mode == ActivationMode.Custom && customMessage != null)
                targetGO.SendMessage(customMessage, SendMessageOptions.DontRequireReceiver);
            }
          }
        }
        // OnWhileInTrigger is not latched on entry, so the matching exit can still deactivate the
        // targets; the exit handler sets the latch instead.
        if(triggerOnlyOnce && mode != ActivationMode.OnWhileInTrigger) triggeredOnce = true;
      }
    }

    public void OnTriggerExit(Collider col) {
      if(!enabled) return;
      if(triggerOnlyOnce && triggeredOnce) return;
      if(col.gameObject.tag == "Player" && mode == ActivationMode.OnWhileInTrigger) {
        for(int i=0; i<targets.Length; i++) {
          if(!targets[i]) continue;
          GameObject targetGO = targets[i].gameObject;
          targetGO.SendMessage("Deactivate", SendMessageOptions.DontRequireReceiver);
        }
        if(triggerOnlyOnce) triggeredOnce = true;
      }
    }

    public void OnDrawGizmos() {
      Gizmos.DrawIcon(transform.position, "Enemy Spawn.tiff");
    }

    public void Main() { }
}
