using UnityEngine;

// A combo count thats appears when you kill things
//
//GOTCHA! ComboDisplay uses Score combos. It does not rely on the generic combo class
[System.Serializable]
public class ComboDisplay : MonoBehaviour {

	public string comboName = "collect";

	private float cacheCollectTime = 0;

	public void Awake () {
		TextMesh textMesh = (TextMesh)GetComponent(typeof(TextMesh));

		// Shows the combo count only once; later changes are not displayed.
		textMesh.text = string.Empty+((ScoreCombo)ScoreKeeper.instance.GetCombo(comboName)).currentCombo;
		cacheCollectTime = ((ScoreCombo)ScoreKeeper.instance.GetCombo(comboName)).currentTime;
	}
	
	public void Update () {
		
		// lets empirically test to see if we're out of time first!
		float currentTime = ((ScoreCombo)ScoreKeeper.instance.GetCombo(comboName)).currentTime;

		// Destroys the display once the combo timer runs out.
		if(currentTime<=0)
			Destroy(this.gameObject);
	}
	
	public void Main () {
}
}
