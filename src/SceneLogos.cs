using UnityEngine;
using System.Collections;

[AddComponentMenu("Scenes/Pregame Logos")]
public class SceneLogos : MonoBehaviour 
{
	public GUITexture logoPartner = null;
	public GUITexture logoFlashbang = null;
	public bool fadeFlashbangLogo = false;
	
	public int show = 0;

	public string[] validUrls;

	public IEnumerator Start()
	{
		print( "System: " + SystemInfo.operatingSystem );
		print( "Graphics: " + SystemInfo.graphicsDeviceVersion + ", " + SystemInfo.graphicsDeviceName );

		// Wait and show lists
		yield return new WaitForSeconds( 1.5f );

		// --- Fade Partner logo ---
		float alpha = 0.0f;
		Color color;
		// Starts at half alpha and falls by 0.8 per second, so each fade lasts about 0.625
		// seconds.
		for( alpha = 0.5f; alpha > 0.0f; alpha -= Time.deltaTime * 0.8f )
		{
			color = logoPartner.color;
			color.a = alpha;
			logoPartner.color = color;
			yield return null;
		}

		if ( fadeFlashbangLogo )
		{
			yield return new WaitForSeconds( 1.5f );

			// --- Fade Flashbang logo ---
			for( alpha = 0.5f; alpha > 0.0f; alpha -= Time.deltaTime * 0.8f )
			{
				color = logoFlashbang.color;
				color.a = alpha;
				logoFlashbang.color = color;
				yield return null;
			}
			// Disabled once faded so it is no longer drawn at all.
			logoFlashbang.enabled = false;
		}
		yield return new WaitForSeconds( 1.0f );


		// Only go on when the web player runs on a verified site
		if( Evvivan.instance.isWebPlayer && Global.instance.build == EnumBuildTarget.Evvivan)
		{
			bool isVerifiedSite = false;

			// A match is any page URL that contains one of the listed strings; an empty list never
			// matches.
			foreach( string url in validUrls)
			{
				
				if(  Application.absoluteURL.Contains(url) )
					isVerifiedSite = true;
			}
			// Stopping here leaves the game on the logo scene and never reaches login.
			if( !isVerifiedSite )    // != domain then BAILOUT
				yield break;
		}
		
		// _____________ List done _____________

		// Next scene
		Global.instance.FlowLogin( false );
	}
	
	public void OnGUI ()
	{
		// Only value 1 draws anything; it shows the hardware-requirements window.
		switch( show )
		{
			case 1: // -- Let's see if we can get this config working on your computer --
				GUIHardware();
				break;
		}
	}

	public void GUIHardware()
	{
		// The window is 250 by 150, centred on the screen.
		GUILayout.BeginArea( Helpers.RectCentered( 250, 150 ) , "System Requirements Not Met", "window" );
		
		GUILayout.Label(
"Unfortunately, your computer isn't fast enough to play Paper Moon.  Why not try one of our other games?" );

		GUILayout.Label(
"Specifically, your video card does not support pixel/fragment shaders.");
		GUILayout.EndArea();
	}
}
