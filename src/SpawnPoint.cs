/*
 * Shows a player icon at this position in the editor; it has no runtime behaviour.
 */
using UnityEngine;

[System.Serializable]
public class SpawnPoint : MonoBehaviour
{
	public void OnDrawGizmos()
	{
		Gizmos.DrawIcon( transform.position, "Player Icon.tif" );
	}
}
