using UnityEngine;

// Disables this object when there is no player in the scene
[System.Serializable]
public class DisableIfNoPlayer : MonoBehaviour {
	
	// Use this for initialization
	public void Start () {
		print("in function start");
		GameObject player = GameObject.FindWithTag("Player");
		
		if(!player)
		{
			// Activating first so the deactivation reaches every child whatever its current state.
			transform.gameObject.SetActiveRecursively(true);
			transform.gameObject.SetActiveRecursively(false);
		}
	}
	
	public void Main () {
}
}
