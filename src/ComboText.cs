/*
 * Shows "xN" for the named ScoreCombo, fading the text and its icon with the combo's remaining
 * time. Both scales bounce when the count goes up.
 */
using UnityEngine;

// A combo count thats appears when you kill things
[System.Serializable]
public class ComboText : MonoBehaviour {
	
	public string comboName = string.Empty;
	public Transform iconTransform;
	public Renderer iconRenderer;

	public float bounceSpeed = 10;
	public float bounceMultiplier = 0.5f;
	
	private ScoreCombo combo;
	private TextMesh textMesh;
	
	private int comboNumberCache = 0;

	private Transform transformCache; // for text
	
	private float bounceAmount=0;
	private float iconBounceAmount=0;
	private float bounceStartTime=0;
	
	private Vector3 initialScale;
	private Vector3 iconInitialScale;

	public void Start () {
		textMesh = (TextMesh)GetComponent(typeof(TextMesh));
		combo = (ScoreCombo)ScoreKeeper.instance.GetCombo(comboName);

		transformCache = transform;
		initialScale = transformCache.localScale;
		iconInitialScale = iconTransform.localScale;
	}
	
	public void Update () {
		// empirically see if the combo has been invoked:
		if(PlayerData.recordDemo)
			renderer.enabled = false;

		// Any rise since last frame restarts the text bounce, while the icon bounces only when the
		// combo has just reached 1.
		if(combo.currentCombo>comboNumberCache)
		{
			// animate!
			if(combo.currentCombo==1)
				iconBounceAmount = 1;
			bounceAmount = 1;
			bounceStartTime = Time.time;
		}
		comboNumberCache = combo.currentCombo;
		float temp, temp2;
		
		// fade out as the combo time runs out
		float alpha = Mathf.Lerp(0,1,Mathf.Clamp01(combo.currentTime));
		Color textColor = renderer.material.color;
		textColor.a = alpha;
		renderer.material.color = textColor;
		
		
		alpha = Mathf.Lerp(0,1,Mathf.Clamp01(combo.currentTime));
		Color iconColor = iconRenderer.material.color;
		iconColor.a = alpha;
		iconRenderer.material.color = iconColor;

		// update scales
		bounceAmount -= Time.deltaTime;
		iconBounceAmount -= Time.deltaTime;
		
		// (cos + 1) ranges 0..2, and the damping term falls by 1 per second. At the bounce start
		// cos(0) = 1, so with the defaults the scale grows by 2 * 0.5 * 1 = 1 unit per axis.
		temp = ( Mathf.Cos((bounceStartTime-Time.time)*bounceSpeed)+1 )* bounceMultiplier * Mathf.Clamp01(iconBounceAmount);
		temp2 = ( Mathf.Cos((bounceStartTime-Time.time)*bounceSpeed)+1 )* bounceMultiplier * Mathf.Clamp01(bounceAmount);

		iconTransform.localScale = iconInitialScale + temp*Vector3.one;
		transformCache.localScale = initialScale + temp2*Vector3.one;

		// Update text
		textMesh.text = string.Format("x{0}", combo.currentCombo);
		
	}
	
	public void Main () {
}
}
