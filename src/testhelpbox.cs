/*
 * Finds the HelpBox-tagged object once at start, then pops it up with a button icon on the Pop
 * button and hides it on Jump.
 */
using UnityEngine;
using System;

[Serializable]
public class testhelpbox : MonoBehaviour {
    public Material mat;
    private HelpBox helpBox;

    public void Start() {
      helpBox = (HelpBox) GameObject.FindWithTag("HelpBox").GetComponent(typeof(HelpBox));
    }

    public void Update() {
      if(Input.GetButtonDown("Pop")) helpBox.PopUp("Press X to Poop.", true, mat);
      if(Input.GetButtonDown("Jump")) helpBox.Hide();
    }

    public void Main() { }
}
