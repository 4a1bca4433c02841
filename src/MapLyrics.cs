/*
 * Sets this object's TextMesh from PlayerData.nextMapLocation. Each listed destination gets two
 * lines of verse, GameOver gets the final game score, and any other location leaves the text as it
 * was. When TEST is set, Awake forces a Beach1 to Boat1 trip before Start reads it.
 */
using UnityEngine;

[System.Serializable]
public class MapLyrics : MonoBehaviour {
	private TextMesh textMesh;
	private bool TEST;
	public MapLyrics(){ TEST = false; }
	public void Awake (){
		if (TEST) {
			PlayerData.mapLocation = MapLocation.Beach1;
			PlayerData.nextMapLocation = MapLocation.Boat1;
		}
	}
	public void Start (){
		textMesh = (TextMesh) GetComponent(typeof(TextMesh));
		switch (PlayerData.nextMapLocation) {
		case MapLocation.Beach1:{
			textMesh.text = "Say, its only a paper moon sailing over a cardboard sea\nBut it wouldn't be make-believe if you believed in me";
			break;
		}
		case MapLocation.Boat1:{
			textMesh.text = "It's a Barnum and Bailey world just as phony as it can be\nBut it wouldn't be make-believe if you believed in me";
			break;
		}
		case MapLocation.Cave1:{
			textMesh.text = "I never feel a thing is real when I'm away from you\nOut of your embrace the world's a temporary parking place";
			break;
		}
		case MapLocation.Cave2:{
			textMesh.text = "Yes, it's only a canvas sky hanging over a muslin tree\nBut it wouldn't be make-believe if you believed in me";
			break;
		}
		case MapLocation.ClockTower1:{
			textMesh.text = "Without your love it's a honky-tonk parade\nWithout your love it's a melody played in a penny arcade";
			break;
		}
		case MapLocation.GameOver:{
			// The format groups thousands with the current culture's separator and always shows at
			// least one digit, e.g. 1234567 gives "1,234,567" and 0 gives "0".
			textMesh.text = string.Format("Final Score {0:#,0}", ScoreKeeper.instance.scoresGame.total);
			break;
		}
		}
	}
	public void Main (){
	}
}
