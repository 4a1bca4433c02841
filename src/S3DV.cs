using UnityEngine;

//this file causes 3d screens to work properly with a 3d version of the Unity game engine.  
//set parameters on code section below

[System.Serializable]
public class S3DV {
	
	/// <summary>
	/// Static, so these settings are shared by every camera and scene rather than set per instance.
	/// </summary>
	public static float eyeDistance = .035f; 
	public static float focalDistance = 6.5f;  
	public static bool enable3D = true; 
}
