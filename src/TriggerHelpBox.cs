/*
 * Shows help text in the scene's HelpBox-tagged object while the player is inside this trigger,
 * popping it up on entry and hiding it on exit.
 */
using UnityEngine;
using System;

[Serializable]
public class TriggerHelpBox : MonoBehaviour {
    public string helpText = "Help me out!";
    public bool showButtonIcon = false;
    public Material showButtonMaterial = null;
    private float showButtonX = 0;
    private HelpBox helpBox;

    public void Start() {
      GameObject guix = GameObject.FindWithTag("HelpBox");
      // Without a HelpBox-tagged object, helpBox stays null and both trigger handlers do nothing.
      if(guix != null) helpBox = (HelpBox) guix.GetComponent(typeof(HelpBox));
    }

    public void OnTriggerEnter(Collider other) {
      if(helpBox && other.gameObject.tag == "Player") helpBox.PopUp(helpText, showButtonIcon, showButtonMaterial);
    }

    public void OnTriggerExit(Collider other) {
      if(helpBox && other.gameObject.tag == "Player") helpBox.Hide();
    }

    public void Main() { }
}
