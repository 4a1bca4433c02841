using UnityEngine;

// Moves the Moon _DOWN_
[System.Serializable]
[RequireComponent(typeof (Tweener))]
public class MoonMover : MonoBehaviour
{
	private Tweener tweener;
	private Vector3 to;
	
	public void Awake() {
		tweener = (Tweener)GetComponent(typeof(Tweener));
		// The target is the starting position, so the object must have moved away before
		// GoDownBeach1 returns it.
		to = transform.position;
	}
	
	public void GoDownBeach1() { // fire one into beach level one
		tweener.MoveTo(to, 3, Ease.OutSin);
	}
	
	public void Main () {
	}
}
