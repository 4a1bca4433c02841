using UnityEngine;

// A simple Projectile
// Just moves toward a target.
[System.Serializable]
public class Projectile : MonoBehaviour {

	public Transform target;
	public float speed=2;

	Vector3 dir;

	public void Awake () {
		// Direction is fixed once in Awake, so target must be assigned by then and later target
		// moves are ignored.
		dir = Vector3.Normalize(target.position - this.transform.position);
	}

	public void FixedUpdate () {
		// Moves speed units per physics tick, not per second.
		this.transform.position += speed*dir;
	}

	public void Main () {
}
}
