/*
 * Rescales this object each frame so its height is 0.768 and its width follows the screen's aspect
 * ratio.
 */
using UnityEngine;
using System;

[Serializable]
public class Vignette : MonoBehaviour {
    Transform transformC;

    public void Awake() {
      transformC = transform;
    }

    public void Update() {
      // Width and height are floats, so the aspect ratio is not truncated. At 1920x1080 the scale
      // becomes about 1.365 by 0.768.
      float w = Screen.width, h = Screen.height, a = w/h;
      float fixedBestH = 768;
      Vector3 scale = transformC.localScale;
      scale.y = fixedBestH;
      transformC.localScale = scale;
      scale = transformC.localScale;
      scale.x = transformC.localScale.y * a;
      transformC.localScale = scale;
      scale = transformC.localScale;
      scale.x = transformC.localScale.x / 1000.0f;
      transformC.localScale = scale;
      scale = transformC.localScale;
      scale.y = transformC.localScale.y / 1000.0f;
      transformC.localScale = scale;
    }

    public void Main() { }
}
