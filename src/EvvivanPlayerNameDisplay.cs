/*
 * Fills this TextMesh with the Evvivan profile name, or a placeholder when the name is empty. It
 * also sets the logout text to a log-in prompt for guests or a switch-user prompt otherwise.
 */
using UnityEngine;
// Shows the player's name and a log in prompt
[System.Serializable]
public class EvvivanPlayerNameDisplay : MonoBehaviour {
	
	public TextMesh logout;

	public void Start () {
		if(Evvivan.instance.profile.name==string.Empty)
			((TextMesh)GetComponent(typeof(TextMesh))).text = "Evvivan Player Name";
		else
			((TextMesh)gameObject.GetComponent(typeof(TextMesh))).text = "Playing as: "+Evvivan.instance.profile.name;

		if(Evvivan.instance.profile.guest == true)
			logout.text = "Click here to log in!";
		else
			logout.text = "Not "+Evvivan.instance.profile.name+"?  Click here";
	}
	
	public void Main () {
}
}
