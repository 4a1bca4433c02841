/*
 * Marks a map point with its MapLocation and the routes leading from it; MapPellaliaHead finds
 * these by the MapLocationNode tag.
 */
using UnityEngine;

[System.Serializable]
public class MapLocationNode : MonoBehaviour {
	public MapLocation mapLocation;
	public MapLocationRoute[] routes;
	public void Main (){
	}
}
