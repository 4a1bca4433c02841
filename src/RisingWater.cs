using UnityEngine;

// Overhead Water level object
[System.Serializable]
public class RisingWater : MonoBehaviour {
	
	public MoveTo water;
	
	public void OnTriggerEnter ( Collider other ) {
		
		if(other.gameObject.tag=="Player")
		{
			// Let's find the checkpoint we spawned on.
			PlatformerController ctrl = (PlatformerController)(other.gameObject.GetComponent(typeof(PlatformerController)));
			// Assumes the player's spawnPoint carries a CheckPoint.
			CheckPoint lastCheckpoint = (CheckPoint)(ctrl.spawnPoint.GetComponent(typeof(CheckPoint)));
			int index = lastCheckpoint.index;

			// Bring down the water if we've spawned on the appropriate checkpoint
			if(index==water.activations)
				water.Deactivate();
			
			// Fails if the player has no Die receiver.
			other.SendMessage("Die", SendMessageOptions.RequireReceiver);
		}
	}
	
	public void Update () {
		
	}
	
	public void Main () {
}
}
