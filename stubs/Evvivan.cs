// Stand-in for the game portal (not the real service): the account, sign-in and achievement
// service the game reports to. A profile starts as a guest with no name; achievements are
// recorded here and sent nowhere.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EvvivanProfile
{
	public string name = "";
	public bool guest = true;
	Dictionary<string, string> values = new Dictionary<string, string>();
	public string GetString(string key, string defaultValue) { string v; return values.TryGetValue(key, out v) ? v : defaultValue; }
	public void SetString(string key, string value) { values[key] = value; }
}

public class Evvivan
{
	public static Evvivan instance = new Evvivan();
	public EvvivanProfile profile = new EvvivanProfile();
	public bool isWebPlayer;
	public int saves;
	public void SaveProfile() { saves++; }
}

public class EvvivanAchievements : MonoBehaviour
{
	static EvvivanAchievements current;
	public List<int> done = new List<int>();

	public static EvvivanAchievements instance
	{
		get
		{
			if (!current)
			{
				GameObject go = new GameObject("EvvivanAchievements");
				DontDestroyOnLoad(go);
				current = (EvvivanAchievements)go.AddComponent(typeof(EvvivanAchievements));
			}
			return current;
		}
	}

	public IEnumerator Did(int id)
	{
		if (!done.Contains(id))
		{
			done.Add(id);
			Debug.Log("Achievement " + id);
		}
		yield break;
	}
}

public static class EvvivanGameSummary
{
	public static int shown;
	public static void Show() { shown++; Debug.Log("Game summary shown"); }
}
