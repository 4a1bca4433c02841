using UnityEngine;
using System.Collections;

/// <summary>
/// Game-wide settings and scene flow; one copy is kept across scenes.
/// </summary>
[System.Serializable]
public class Global : MonoBehaviour {
	public static Global instance;
	public static Global use { get { return instance; } }

	public EnumBuildTarget build = EnumBuildTarget.Evvivan;
	public bool muteMusic = false;
	public bool muteSound = false;

	public void Awake() {
		if (instance) {
			Destroy(gameObject);
			enabled = false;
		} else {
			DontDestroyOnLoad(this);
			instance = this;
		}
	}

	/// <summary>
	/// Waits until the level can be loaded, then loads it.
	/// </summary>
	public IEnumerator StreamLevel(string name) {
		while (!Application.CanStreamedLevelBeLoaded(name))
			yield return null;
		Application.LoadLevel(name);
	}

	/// <summary>
	/// Goes to the login screen when asked or when the player is a guest, else to the attract screen.
	/// </summary>
	public void FlowLogin(bool showLogin) {
		if (showLogin || Evvivan.instance.profile.guest)
			StartCoroutine(StreamLevel("Login"));
		else
			StartCoroutine(StreamLevel("Attract"));
	}
}
