using UnityEngine;
using System.Collections;

/// <summary>
/// A counted record in its three scopes.
/// </summary>
public class DataRecord {
	public string name;
	public int level = 0;
	public int game = 0;
	public int global = 0;

	public int GetGame() {
		return game;
	}

	public int GetGlobal() {
		return global;
	}
}

/// <summary>
/// Counts named records per level, per game and over all games.
/// </summary>
[System.Serializable]
public class RecordKeeper : MonoBehaviour {
	public static RecordKeeper instance;
	public static RecordKeeper use { get { return instance; } }

	private Hashtable records = new Hashtable();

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

	public DataRecord AddTo(string name) {
		DataRecord record = Get(name);
		record.level++;
		record.game++;
		record.global++;
		return record;
	}

	/// <summary>
	/// The value over all games.
	/// </summary>
	public float GetValue(string name) {
		return Get(name).global;
	}

	private DataRecord Get(string name) {
		if (records[name] == null) {
			DataRecord record = new DataRecord();
			record.name = name;
			records[name] = record;
		}
		return (DataRecord)records[name];
	}

	public void OnLevelWasLoaded(int level) {
		foreach (DataRecord record in records.Values) record.level = 0;
	}

	public void _NewGame(MessageNewGame msg) {
		foreach (DataRecord record in records.Values) record.game = 0;
	}
}
