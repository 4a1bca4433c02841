using UnityEngine;

// Reports the death of a spawned object back to its spawner
[System.Serializable]
public class SpawnTracker : MonoBehaviour {
	
	public Spawner spawner;
	public int index;
	
	public void Die () {
		// Objects without a spawner can die without reporting.
		if(spawner)
			spawner.SpawnDied(index);
	}

	public void Main () {
	}
}
