/*
 * Instantiates prefabToSpawn at this position with identity rotation each time the accumulated
 * time exceeds timeToSpawn.
 */
using UnityEngine;

[System.Serializable]
public class SpawnPrefab : MonoBehaviour 
{
	public Transform prefabToSpawn;
	public float timeToSpawn = 1.0f;
	private float timer = 0.0f;
	
	public void Update () 
	{
		timer += Time.deltaTime;
		if ( timer > timeToSpawn )
		{
			Instantiate( prefabToSpawn, transform.position, Quaternion.identity );
			// Resetting to 0 drops any overshoot, so each interval slightly exceeds timeToSpawn.
			timer = 0;
		}
	}
}
