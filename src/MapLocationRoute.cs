/*
 * One route: the destination location and the ordered transforms the head passes through to reach
 * it.
 */
using UnityEngine;

[System.Serializable]
public class MapLocationRoute {
	public MapLocation nextMapLocation;
	public Transform[] nodes;
}
