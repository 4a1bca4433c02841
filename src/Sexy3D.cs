/*
 * Builds a red/cyan anaglyph view. Start creates two eye cameras copied from this camera, each
 * rendering into its own screen-sized texture, and stops this camera drawing anything itself.
 * LateUpdate re-places the eyes each frame from the S3DV values and can adjust those values by
 * key. OnRenderImage merges both textures into the output by drawing one quad per material pass.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class Sexy3D : MonoBehaviour
{
    public object anaglyphMat ;

    public object leftEyeRT ;

    public object rightEyeRT ;

    public object leftEye ;

    public object rightEye ;

    public bool enableKeys = false ;

    public KeyCode downEyeDistance = KeyCode.O ;

    public KeyCode upEyeDistance = KeyCode.P ;

    public KeyCode downFocalDistance = KeyCode.K ;

    public KeyCode upFocalDistance = KeyCode.L ;

    public KeyCode keyToggleEnable3D = KeyCode.M ;

    public float zvalue = 0 ;

    /// <summary>
    /// At its default of true, Start switches the component off before building anything, so the
    /// per-frame methods do not run.
    /// </summary>
    private bool HACK_disable = true ;

    public void  Start (  )
{
		if (HACK_disable) { this.enabled = false; return; }
		
		// Each eye is a new GameObject with a Camera, given this camera's settings by CopyFrom.
		leftEye   = new GameObject ("leftEye", new Type[]{typeof(Camera)});
		
		rightEye = new GameObject ("rightEye", new Type[]{typeof(Camera)});
		((GameObject)leftEye).camera.CopyFrom (this.camera);
		((GameObject)rightEye).camera.CopyFrom (this.camera);
		
		// create the rendertextures where the eyes will project to
		leftEyeRT = new RenderTexture (Screen.width, Screen.height, 24);
		// 24 is the depth-buffer bit count, and the size is read from Screen only once, here.
		rightEyeRT = new RenderTexture (Screen.width, Screen.height, 24);
		
		// insert the custom anaglyph material for merging the two rendertextures
		anaglyphMat = new Material ("Shader \"Hidden/" + "Anaglyph" + "\"" + "{" + 
			"    Properties" +
			"    {" +
			"        _Color (\"Main Color, Alpha\", Color) = (1,1,1,1)" +
			"        _LeftTex (\"Left (RGB)\", RECT) = \"white\" {}" +
			"        _RightTex (\"Right (RGB)\", RECT) = \"white\" {}" +
			"    }" +
			"    Category" +
			"    {" +
			"        ZWrite Off" +
			"        ZTest Always" +
			"        Lighting On" +
			"        Tags {Queue=Transparent}" +
			"        SubShader" +
			"        {" +
			"            Pass" +
			"            {" +
			"               ColorMask R" +
			"               Cull Off" +
			"               Material" +
			"               {" +
			"                   Emission [_Color]" +
			"               }" +
			"" +
			"              SetTexture [_LeftTex]" +
			"               {" +
			"                   Combine texture * primary, texture + primary" +
			"               }" +
			"           }" +
			"" +
			"           Pass" +
			"            {" +
			"               ColorMask GB" +
			"               Cull Off" +
			"               Material" +
			"               {" +
			"                   Emission [_Color]" +
			"               }" +
			"" +
			"               SetTexture [_RightTex]" +
			"               {" +
			"                   Combine texture * primary, texture + primary" +
			"               }" +
			"           }" +
			"       }" +
			"    }" +
			"}");
		
		
		
		
					((GameObject)leftEye).camera.targetTexture = (RenderTexture)leftEyeRT ;
		
						((GameObject)rightEye).camera.targetTexture = (RenderTexture)rightEyeRT ;
		
						((Material)anaglyphMat).SetTexture ("_LeftTex", (Texture)leftEyeRT) ;
		
						((Material)anaglyphMat).SetTexture ("_RightTex", (Texture)rightEyeRT) ;
		
						((GameObject)leftEye).camera.depth = this.camera.depth - 2 ;
		
						((GameObject)rightEye).camera.depth = this.camera.depth - 1 ;
		
		
						((GameObject)leftEye).transform.position = this.transform.position
						+ this.transform.TransformDirection(S3DV.eyeDistance * -1,0,0);
		
						((GameObject)rightEye).transform.position = this.transform.position
						+ this.transform.TransformDirection(S3DV.eyeDistance,0,0);
		
						((GameObject)leftEye).transform.rotation = this.transform.rotation ;
		
						((GameObject)rightEye).transform.rotation = this.transform.rotation ;
		
						((GameObject)leftEye).transform.LookAt (this.transform.position
								+this.transform.TransformDirection(Vector3.forward)*S3DV.focalDistance);
		
						((GameObject)rightEye).transform.LookAt (this.transform.position
								+this.transform.TransformDirection(Vector3.forward)*S3DV.focalDistance);
		
						((GameObject)leftEye).transform.parent = this.transform ;
		
						((GameObject)rightEye).transform.parent = this.transform ;
		
						// remove the old camera from rendering
						camera.cullingMask = 0 ;
		
						// Because it draws no layers and clears nothing, this camera leaves its
						// whole image to OnRenderImage.
						camera.backgroundColor = new Color (0, 0, 0, 0) ;
		
						camera.clearFlags = CameraClearFlags.Nothing ;
}

public void  Stop (  )
{
}

/// <summary>
/// Each eye sits eyeDistance along the host's local −X or +X, so 0.1 puts the eyes 0.2 apart.
/// LookAt then aims both at the point focalDistance ahead, so they converge there. Depths 2 and 1
/// below the host make the left eye render first, then the right, then the host.
/// </summary>
public void  UpdateView (  )
{
		((GameObject)leftEye).camera.depth = this.camera.depth - 2 ;
		
		((GameObject)rightEye).camera.depth = this.camera.depth - 1 ;
		
		
		((GameObject)leftEye).transform.position = this.transform.position
		+ this.transform.TransformDirection(S3DV.eyeDistance * -1,0,0);
		
		((GameObject)rightEye).transform.position = this.transform.position
		+ this.transform.TransformDirection(S3DV.eyeDistance,0,0);
		
		((GameObject)leftEye).transform.rotation = this.transform.rotation ;
		
		((GameObject)rightEye).transform.rotation = this.transform.rotation ;
		
		((GameObject)leftEye).transform.LookAt (this.transform.position
			+this.transform.TransformDirection(Vector3.forward)*S3DV.focalDistance);
		
		((GameObject)rightEye).transform.LookAt (this.transform.position
			+this.transform.TransformDirection(Vector3.forward)*S3DV.focalDistance);
		
		((GameObject)leftEye).transform.parent = this.transform ;
		
		((GameObject)rightEye).transform.parent = this.transform ;
}

public void  LateUpdate (  )
{
		// Placing the eyes in LateUpdate picks up any host movement made in Update this frame.
		UpdateView() ;
		
		
		// Just for playing around with values.
		if (enableKeys) {
					// Eye keys step S3DV.eyeDistance by 0.01 and focal keys step
					// S3DV.focalDistance by 0.5, with no limits, so either value can reach zero or
					// go negative.
					float subeyeDist = .01f ;
		
						// Because of the else-if, pressing both keys in one frame counts only the
						// up key.
						if (Input.GetKeyDown(upEyeDistance)) S3DV.eyeDistance+=subeyeDist ;
					else if (Input.GetKeyDown(downEyeDistance)) S3DV.eyeDistance-=subeyeDist ;
		
						float subFocalDist = .5f ;
		
						if (Input.GetKeyDown(upFocalDistance)) S3DV.focalDistance+=subFocalDist ;
					else if (Input.GetKeyDown(downFocalDistance)) S3DV.focalDistance-=subFocalDist ;
		
						// S3DV is read through its type, so these values are shared by every
						// instance.
						if (Input.GetKeyDown(keyToggleEnable3D)) S3DV.enable3D =! S3DV.enable3D ;
		}
}

public void  OnRenderImage ( RenderTexture source ,   RenderTexture destination  )
{
		if (S3DV.enable3D) {
			// the destination texture should calculate the combined image
			RenderTexture.active = destination ;
			
			// LoadOrtho maps 0..1 onto the whole target, so DrawQuad's unit quad fills it, and
			// PopMatrix restores the earlier matrices.
			GL.PushMatrix () ;
			GL.LoadOrtho () ;
			
			// The shader's first pass writes only red from _LeftTex, and the second writes only
			// green and blue from _RightTex, so one quad per pass puts the left eye in red and the
			// right eye in cyan.
			for (int i = 0; i < ((Material)anaglyphMat).passCount; i++) {
							((Material)anaglyphMat).SetPass (i) ;
							DrawQuad () ;
			}
			
			GL.PopMatrix () ;
		}else 
			destination = source ;
}

/// <summary>
/// Texture coordinates equal the vertex positions, so each texture maps one-to-one onto the screen
/// at depth zvalue.
/// </summary>
private void  DrawQuad (  )
{
		GL.Begin (GL.QUADS) ;
		
		GL.TexCoord2 (0.0f, 0.0f) ;
		
		GL.Vertex3 (0.0f, 0.0f, zvalue) ;
		
		GL.TexCoord2 (1.0f, 0.0f) ;
		
		GL.Vertex3 (1.0f, 0.0f, zvalue) ;
		
		GL.TexCoord2 (1.0f, 1.0f) ;
		
		GL.Vertex3 (1.0f, 1.0f, zvalue) ;
		
		GL.TexCoord2 (0.0f, 1.0f) ;
		
		GL.Vertex3 (0.0f, 1.0f, zvalue) ;
		
		GL.End () ;
}

public void  Main (  )
{
}

}
