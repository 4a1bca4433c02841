/*
 * Pushes non-kinematic rigidbodies on pushLayers that the character walks into, setting their
 * horizontal velocity from the hit direction times pushPower times the player speed, capped at
 * walkSpeed.
 */
using UnityEngine;

[System.Serializable]
public class PlatformerPushBodies : MonoBehaviour {
	public float pushPower = 0.5f;
	public LayerMask pushLayers = -1;

	private PlatformerController controller;
	
	public void Start() {
		controller = (PlatformerController)GetComponent(typeof(PlatformerController));
	}
	
	public void OnControllerColliderHit(ControllerColliderHit hit) {
		var body = hit.collider.attachedRigidbody;
		if (body == null || body.isKinematic)
			return;
		
		var bodyLayerMask = 1 << body.gameObject.layer;
		if ((bodyLayerMask & pushLayers.value) == 0)
			return;
	
		// Hits moving steeply downward, such as landing on a body, push nothing.
		if (hit.moveDirection.y < -0.3f)
			return;
			
		var pushDir = new Vector3(hit.moveDirection.x, 0, hit.moveDirection.z);
		body.velocity = pushDir * pushPower * Mathf.Min(controller.GetSpeed(), controller.movement.walkSpeed);
	}
}
