using UnityEngine;

/// <summary>
/// Keeps a rigidbody on the z plane it had when added, until Unlock removes it.
/// </summary>
[System.Serializable]
public class LockTo2D : MonoBehaviour {
	private float z;

	public void Awake() {
		z = transform.position.z;
	}

	public void FixedUpdate() {
		Vector3 pos = transform.position;
		pos.z = z;
		transform.position = pos;
		if (rigidbody) {
			Vector3 vel = rigidbody.velocity;
			vel.z = 0;
			rigidbody.velocity = vel;
		}
	}

	public void Unlock() {
		Destroy(this);
	}
}
