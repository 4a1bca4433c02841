using UnityEngine;
using System.Collections;

/// <summary>
/// One scoring event: its points and the combo count it reached.
/// </summary>
public class DataScoreEvent {
	public string type;
	public string variant;
	public int points;
	public Vector3 position;
	public int combo;
}

/// <summary>
/// Scores of one scope: the total and the points per "type-variant".
/// </summary>
public class DataScores {
	public int total = 0;
	public Hashtable byTypeAndVariant = new Hashtable();

	public void Add(string key, int points) {
		total += points;
		byTypeAndVariant[key] = (byTypeAndVariant[key] == null ? 0 : (int)byTypeAndVariant[key]) + points;
	}
}

/// <summary>
/// Counts scoring events of one type in a row; the count falls back to 0 when comboTime runs out.
/// </summary>
public class ScoreCombo {
	public int currentCombo = 0;
	public float currentTime = 0;
}

/// <summary>
/// Keeps the game's score: each event's points are multiplied by the combo of its type.
/// </summary>
[System.Serializable]
public class ScoreKeeper : MonoBehaviour {
	public static ScoreKeeper instance;

	public float comboTime = 3.0f;
	public int bonusPoints = 10000;
	public DataScores scoresGame = new DataScores();
	private Hashtable combos = new Hashtable();

	public void Awake() {
		if (instance) {
			Destroy(gameObject);
			enabled = false;
		} else {
			DontDestroyOnLoad(this);
			instance = this;
			Messenger.instance.Listen("game", this);
		}
	}

	public void Update() {
		foreach (ScoreCombo combo in combos.Values) {
			if (combo.currentTime > 0) {
				combo.currentTime -= Time.deltaTime;
				if (combo.currentTime <= 0) {
					combo.currentTime = 0;
					combo.currentCombo = 0;
				}
			}
		}
	}

	public object GetCombo(string name) {
		if (combos[name] == null) combos[name] = new ScoreCombo();
		return combos[name];
	}

	public DataScoreEvent ScoreEvent(string type, string variant, int points, Vector3 position) {
		ScoreCombo combo = (ScoreCombo)GetCombo(type);
		combo.currentCombo++;
		combo.currentTime = comboTime;
		DataScoreEvent e = new DataScoreEvent();
		e.type = type;
		e.variant = variant;
		e.position = position;
		e.combo = combo.currentCombo;
		e.points = points * combo.currentCombo;
		scoresGame.Add(type + "-" + variant, e.points);
		return e;
	}

	public void Bonus(string name) {
		Bonus(name, bonusPoints);
	}

	public void Bonus(string name, int points) {
		scoresGame.Add("bonus-" + name, points);
	}

	public void _NewGame(MessageNewGame msg) {
		scoresGame = new DataScores();
		combos.Clear();
	}
}
