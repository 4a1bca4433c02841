/*
 * Writes a three-line readout of the "checkpoint", "collect" and "kill" score combos each frame.
 * It hides its renderer while a demo is being recorded.
 */
using UnityEngine;

// A combo count thats appears when you kill things
[System.Serializable]
public class ScoreComboDisplay : MonoBehaviour {

	private ScoreCombo comboFruit;
	private ScoreCombo comboEnemy;
	private ScoreCombo comboCheckpoint;
	private TextMesh textMesh;
	
	public void Start () {
		textMesh = (TextMesh)GetComponent(typeof(TextMesh));
	}
	
	public void Update () {
		if(PlayerData.recordDemo)
			renderer.enabled = false;

		comboFruit = (ScoreCombo)ScoreKeeper.instance.GetCombo("collect");
		comboEnemy =(ScoreCombo)ScoreKeeper.instance.GetCombo("kill");
		comboCheckpoint = (ScoreCombo)ScoreKeeper.instance.GetCombo("checkpoint");
		// The format indices reorder the arguments, so the checkpoint combo, passed third as {2},
		// prints on the first line.
		textMesh.text = string.Format(
			"Checkpoint Combo x{2}\nFruit Combo x{0}\nKill Combo x{1}", comboFruit.currentCombo, comboEnemy.currentCombo, comboCheckpoint.currentCombo);
	}
	
	public void Main () {
}
}
