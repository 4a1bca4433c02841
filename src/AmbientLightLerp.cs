/*
 * Fades the scene's ambient light from one color to another: Lerp stores the two colors, the
 * duration and the ease and resets progress to 0, then each Update advances progress and writes
 * the eased red, green and blue into RenderSettings until progress reaches 1.
 */
using UnityEngine;

[System.Serializable]
public class AmbientLightLerp : MonoBehaviour {
 
 private Color ambStart;
 private Color ambEnd;
 private Ease ambEase = Ease.InSin;
 private float ambTime = 1;
 /// <summary>
 /// Fade progress from 0 to 1; -1 means no fade is running, so Update changes nothing.
 /// </summary>
 private float ambPerc = -1;
 
 public void Lerp(Color a1, Color a2, float t, Ease ease) {
  ambStart = a1;
  ambEnd = a2;
  ambTime = t;
  ambEase = ease;
  ambPerc = 0;
 }
 
 public void Update() {
  if(ambPerc >= 0) {
   ambPerc += Time.deltaTime*(1/ambTime);
   if(ambPerc > 1)ambPerc = 1;
   
   Color amb = RenderSettings.ambientLight;
   amb.r = ambStart.r + (ambEnd.r - ambStart.r)*Interpolation.Lerp(ambPerc, ambEase);
   RenderSettings.ambientLight = amb;
   
   amb = RenderSettings.ambientLight;
   amb.g = ambStart.g + (ambEnd.g - ambStart.g)*Interpolation.Lerp(ambPerc, ambEase);
   RenderSettings.ambientLight = amb;
   
   amb = RenderSettings.ambientLight;
   amb.b = ambStart.b + (ambEnd.b - ambStart.b)*Interpolation.Lerp(ambPerc, ambEase);
   RenderSettings.ambientLight = amb;
   
   if(ambPerc >= 1)
    ambPerc = -1;
   
  }
 }
}
