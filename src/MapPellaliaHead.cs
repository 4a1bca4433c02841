/*
 * Animates the head marker on the map screen from the current MapLocation to the next. Awake
 * places it at the current location's node. Start fades the screen in; on a trip to Beach1 it
 * resets PlayerData and re-places the head at the start node, and after 1.25 seconds it runs
 * DoMove. DoMove walks the matching route's nodes at a fixed speed, or slides straight to the
 * destination if there is no route. It then fades the screen and music out and calls
 * PlayerData.GoNextMapLocation.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MapPellaliaHead : MonoBehaviour {
	private Tweener tweener;
	private bool done;
	private Tweener fader;
	public MapPellaliaHead(){ done = false; }
	public void Awake (){
		transform.position = GetMapLocationPosition(PlayerData.mapLocation);
	}
	public IEnumerator Start (){
		tweener = (Tweener) GetComponent(typeof(Tweener));
		fader = (Tweener) GameObject.FindWithTag("Fader").GetComponent(typeof(Tweener));
		fader.alpha.MoveFromTo(1f, 0.0f, 1.0f);
		// Reset runs before the node lookup, so the head is placed at whatever mapLocation Reset
		// leaves.
		if (PlayerData.nextMapLocation == MapLocation.Beach1) {
			PlayerData.Reset();
			MapLocationNode startNode = GetMapLocationNode(PlayerData.mapLocation);
			if (startNode) {
				transform.position = startNode.transform.position;
			}
		}
		// This wait outlasts the one-second fade-in, so the move starts on a fully visible map.
		yield return new WaitForSeconds(1.25f);
		StartCoroutine_Auto(DoMove());
	}

	public IEnumerator DoMove (){
		if (PlayerData.nextMapLocation == MapLocation.GameOver) {
			yield return new WaitForSeconds(1f);
			Debug.Log("game over, head does not move");
		} else {
			MapLocationNode mapLocationNode = GetMapLocationNode(PlayerData.mapLocation);
			MapLocationRoute route = null;
			if (mapLocationNode) {
				route = GetMapLocationRouteFromNode(mapLocationNode, PlayerData.nextMapLocation);
			}
			if (mapLocationNode && route != null && route.nodes.Length > 0) {
				Debug.Log("following route of length: " + route.nodes.Length);
				float moveTime = 0.0f;
				float speed = 3f;
				// Each leg waits for the time MoveToBySpeed returns, so the legs run one after
				// another instead of overlapping.
				for (int i = 0; i < route.nodes.Length; i++) {
					moveTime = tweener.MoveToBySpeed(route.nodes[i].transform.position, speed);
					yield return new WaitForSeconds(moveTime);
				}
			} else {
				Debug.Log("no node or route found, moving to nextMapLocation position");
				tweener.MoveTo(GetMapLocationPosition(PlayerData.nextMapLocation), 1.0f);
				yield return new WaitForSeconds(1f);
			}
			Debug.Log("moving from " + PlayerData.mapLocation + " @ " + GetMapLocationPosition(PlayerData.mapLocation) + " to " + PlayerData.nextMapLocation + " @ " + GetMapLocationPosition(PlayerData.nextMapLocation));
		}
		// Both the game-over pause and a finished move end in this shared fade and the advance to
		// the next location.
		yield return new WaitForSeconds(2f);
		fader.alpha.MoveTo(1.0f, 1.0f);
		new MessageMusicFadeOut(1.0f);
		yield return new WaitForSeconds(1f);
		PlayerData.GoNextMapLocation();
	}

	/// <summary>
	/// Scans in order and returns the first route whose destination matches, or null; DoMove then
	/// falls back to a straight move.
	/// </summary>
	public MapLocationRoute GetMapLocationRouteFromNode (MapLocationNode mapLocationNode, MapLocation nextMapLocation){
		for (int i = 0; i < mapLocationNode.routes.Length; i++) {
			if (mapLocationNode.routes[i].nextMapLocation == nextMapLocation) {
				return mapLocationNode.routes[i];
			}
		}
		return null;
	}
	/// <summary>
	/// Returns the first tagged node with the given location, in the order FindGameObjectsWithTag
	/// yields, or null if none matches.
	/// </summary>
	public MapLocationNode GetMapLocationNode (MapLocation mapLocation){
		GameObject[] nodes = GameObject.FindGameObjectsWithTag("MapLocationNode");
		MapLocationNode mapLocationNode = null;
		foreach (GameObject node in nodes){
			mapLocationNode = (MapLocationNode) node.GetComponent(typeof(MapLocationNode));
			if (mapLocationNode.mapLocation == mapLocation){
				return mapLocationNode;
			}
		}
		return null;
	}
	/// <summary>
	/// Takes x and y from the matching node but keeps this object's z, e.g. a node at (4, 2, 9) and
	/// a head at (0, 0, -1) give (4, 2, -1). With no match, the current position comes back
	/// unchanged.
	/// </summary>
	public Vector3 GetMapLocationPosition (MapLocation mapLocation){
		var currentPosition = transform.position;
		GameObject[] nodes = GameObject.FindGameObjectsWithTag("MapLocationNode");
		MapLocationNode mapLocationNode = null;
		foreach (GameObject node in nodes){
			mapLocationNode = (MapLocationNode) node.GetComponent(typeof(MapLocationNode));
			if (mapLocationNode.mapLocation == mapLocation){
				currentPosition.x = mapLocationNode.transform.position.x;
				currentPosition.y = mapLocationNode.transform.position.y;
				return currentPosition;
			}
		}
		return currentPosition;
	}
	public void Main (){
	}
}
