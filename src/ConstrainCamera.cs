using System;
using UnityEngine;

[Serializable]
public class ConstrainCamera : MonoBehaviour {
	
	//this script puts an imaginary box around the level which the camera cannot leave
	
	private BoxCollider boxCollider;

   public void Awake () {
		// Needs a BoxCollider on this object; making it a trigger keeps the box from blocking
		// anything physically.
		boxCollider = (BoxCollider) GetComponent(typeof(BoxCollider));
	   	boxCollider.isTrigger = true;	
	}
	
	/// <summary>
	/// Runs in LateUpdate so the clamp applies after other scripts have moved the camera this
	/// frame.
	/// </summary>
	public void LateUpdate () {
		
		// store the camera in a variable to speed things up
		Camera mainCamera = Camera.main;
				
		// used the boundaries of the bounding box as limits for the camera position
		float xMin = transform.position.x + boxCollider.center.x - boxCollider.size.x/2;
		float xMax = transform.position.x + boxCollider.center.x + boxCollider.size.x/2;
		float yMin = transform.position.y + boxCollider.center.y - boxCollider.size.y/2;
		float yMax = transform.position.y + boxCollider.center.y + boxCollider.size.y/2;
		
		// now simply clamp the horizontal and vertical position of the camera
				if( mainCamera.transform.position.x < xMin ) {
			mainCamera.transform.position = new Vector3( xMin, mainCamera.transform.position.y, mainCamera.transform.position.z);
		}
		
		if( mainCamera.transform.position.y < yMin ) {
			mainCamera.transform.position = new Vector3( mainCamera.transform.position.x, yMin, mainCamera.transform.position.z);
		}
		
		if( mainCamera.transform.position.x > xMax ) {
			mainCamera.transform.position = new Vector3( xMax, mainCamera.transform.position.y, mainCamera.transform.position.z);
		}
		
		if( mainCamera.transform.position.y > yMax ) {
			mainCamera.transform.position = new Vector3( mainCamera.transform.position.x, yMax, mainCamera.transform.position.z);
		}
	}
}
