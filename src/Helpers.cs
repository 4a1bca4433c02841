/*
 * Static helpers that capitalize a string's first letter and center a rectangle on the screen.
 */
using UnityEngine;

public class Helpers {
	public static string Capitalize(string s){
		if (string.IsNullOrEmpty(s)) return s;
		return s.Substring(0, 1).ToUpper() + s.Substring(1);
	}

	public static Rect RectCentered(float width, float height){
		// On an 800 wide screen, a width of 200 gives x 300.
		return new Rect((Screen.width - width) / 2, (Screen.height - height) / 2, width, height);
	}
}
