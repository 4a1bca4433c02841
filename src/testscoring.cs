/*
 * Defines only an empty Main and does nothing when attached.
 */
using UnityEngine;
using System;

[Serializable]
public class testscoring : MonoBehaviour {

    public void Main() { }
}
