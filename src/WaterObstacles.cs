/*
 * Slides the object from its starting position along offset, growing offsetAmount by scrollSpeed
 * per second. With the defaults, after 4 seconds it sits 2 units further along negative x.
 */
using UnityEngine;

[System.Serializable]
public class WaterObstacles : MonoBehaviour
{
	public float scrollSpeed = 0.5f;
	public float offsetAmount = 0;
	public Vector3	offset = new Vector3 (-1, 0, 0);
	
	public Vector3	opos;
	private Transform transformC;
	
	public void Start () {
		transformC = transform;
		opos = transformC.position;
	}
	
	public void Update () {
		offsetAmount += Time.deltaTime * scrollSpeed;
		transformC.position = opos + (offset * offsetAmount);
	}
}
