/*
 * Lifts the object by dist at Start and tweens it back to its scene position, so it drops into
 * place with the chosen ease.
 */
using UnityEngine;

// Fake and single-use for this rope thingy
[System.Serializable]
[RequireComponent (typeof (Tweener))]
public class DangleFallDown : MonoBehaviour {
	
	public float dist = 1;
	public float duration = 1.5f;
	public Ease ease = Ease.OutBounce;
	
	public void Start () {
		Tweener tweener = (Tweener)GetComponent(typeof(Tweener));
		
		Vector3 pos = transform.position;
		transform.position = pos + new Vector3(0, dist, 0);
		tweener.MoveTo(pos, duration, ease);
	}
	
	public void Main () {
	}
}
