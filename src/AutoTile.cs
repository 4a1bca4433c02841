/*
 * Sets the material's texture tiling from the object's scale so the texture repeats once per
 * horizontalSize or verticalSize world units instead of stretching. Update does this for each
 * enabled axis; OnDrawGizmo builds a copied material to get the same result.
 */
using System;
using UnityEngine;

[Serializable]
public class AutoTile : MonoBehaviour {
	
	
	public bool doHorizontal = true;
	public bool doVertical = true;
	public float horizontalSize = 1.0f;
	public float verticalSize = 1.0f;
	
	Material newMat = null;
	bool doSetInEditor = true;
	
    public void Awake () {
    }
	
	public void Update () {

		if (doHorizontal){
			// Example: localScale.x 4 with horizontalSize 1 gives scale.x 4, so the texture
			// repeats four times across the object.
			float scaleX = transform.localScale.x / horizontalSize;
			Vector2 scale = renderer.material.mainTextureScale;
			scale.x = scaleX;
			renderer.material.mainTextureScale = scale;
		}
		if (doVertical){
			float scaleY = transform.localScale.y / verticalSize;
			Vector2 scale = renderer.material.mainTextureScale;
			scale.y = scaleY;
			renderer.material.mainTextureScale = scale;
		}
	}
	
	public void OnDrawGizmo(){
		
		if(doSetInEditor){

			// The copy of sharedMaterial is made once and then reused; an axis that is switched
			// off takes its scale from the shared material.
			if(!newMat)
				newMat = new Material (renderer.sharedMaterial);
			
			if (doHorizontal){
				float scaleX = transform.localScale.x / horizontalSize;
				Vector2 scale = newMat.mainTextureScale;
				scale.x = scaleX;
				newMat.mainTextureScale = scale;
			}else{
				float scaleX = renderer.sharedMaterial.mainTextureScale.x;
				Vector2 scale = newMat.mainTextureScale;
				scale.x = scaleX;
				newMat.mainTextureScale = scale;
			}
			
			if (doVertical){
				float scaleY = transform.localScale.y / verticalSize;
				Vector2 scale = newMat.mainTextureScale;
				scale.y = scaleY;
				newMat.mainTextureScale = scale;
			}else{
				float scaleY = renderer.sharedMaterial.mainTextureScale.y;
				Vector2 scale = newMat.mainTextureScale;
				scale.y = scaleY;
				newMat.mainTextureScale = scale;
			}
			
			renderer.material = newMat;
		}
	}
}
