/*
 * Scrolls the main texture offset each frame by scrollPower per second, ignoring z.
 */
using System;
using UnityEngine;

[Serializable]
public class ScrollingTexture : MonoBehaviour {

	public Vector3 scrollPower = new Vector3(10, 0);
	
	public void Update(){
		renderer.material.SetTextureOffset ("_MainTex", renderer.material.GetTextureOffset("_MainTex") + (Vector2)(scrollPower * Time.deltaTime));
	}
}
