/*
 * Drives a boat the player rides: on every update step it either pins the player at a fixed offset
 * from the boat or clamps the player inside three boundary transforms. Hit and FinalHit are
 * coroutines that tween the boat up and back down while holding the player, guarded by the Racing
 * state so that overlapping hits are ignored. Boom tips the mast and spins the riding mover. Start
 * must run before any of these, since it fetches the Tweener and Poppable components they use.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class LifeboatController : MonoBehaviour {

    public Transform ridingMover;
	public Transform mastHolder;
	public PlatformerController thePlayer;
	public WaterObstacles waterObstacles;
	public Transform xBoundUpper;
	public Transform xBoundLower;
	public Transform yBoundLower;
	
	/// <summary>
	/// Racing allows a hit; Hit lasts for the whole Hit coroutine and stays set after FinalHit, so
	/// later hits do nothing.
	/// </summary>
	private LifeboatState state;
	/// <summary>
	/// While true, UpdatePlayerPosition overrides the player's position with the boat position plus
	/// playerOffset, which Hit and FinalHit capture before lifting the boat.
	/// </summary>
	private bool holdPlayer = false;
	private Vector3 playerOffset;
	
	private Tweener tweener;
	private Tweener ridingMoverTweener;
	private Tweener mastHolderTweener;
	
	private Poppable poppable;
	
	public void Start (){
		state = LifeboatState.Racing;
		tweener = (Tweener)GetComponent(typeof(Tweener));
		poppable = (Poppable)GetComponent(typeof(Poppable));
		ridingMoverTweener = (Tweener)ridingMover.GetComponent(typeof(Tweener));
		mastHolderTweener = (Tweener)mastHolder.GetComponent(typeof(Tweener));
	}
	
	/// <summary>
	/// Called from Update, FixedUpdate and LateUpdate, so the pin or clamp is reapplied at each of
	/// those points in the frame.
	/// </summary>
	public void UpdatePlayerPosition (){

		if (holdPlayer) {
			thePlayer.transform.position = transform.position + playerOffset;
		} else {
		
			// Clamps x between the two x bounds and y from below only; there is no upper y bound
			// or z clamp. If xBoundLower lies right of xBoundUpper, the lower check runs last and
			// wins.
			if (thePlayer.transform.position.x > xBoundUpper.transform.position.x) {
				Vector3 clampedUpper = thePlayer.transform.position;
				clampedUpper.x = xBoundUpper.transform.position.x;
				thePlayer.transform.position = clampedUpper;
			}
	
			if (thePlayer.transform.position.x < xBoundLower.transform.position.x) {
				Vector3 clampedLower = thePlayer.transform.position;
				clampedLower.x = xBoundLower.transform.position.x;
				thePlayer.transform.position = clampedLower;
			}

			if (thePlayer.transform.position.y < yBoundLower.transform.position.y) {
				Vector3 clampedBottom = thePlayer.transform.position;
				clampedBottom.y = yBoundLower.transform.position.y;
				thePlayer.transform.position = clampedBottom;
			}
		
		}
	}

	public void Update (){
		UpdatePlayerPosition();
	}
	
	public void FixedUpdate (){
		UpdatePlayerPosition();
	}
	
	public void LateUpdate (){
		UpdatePlayerPosition();
	}
	
	public void Boom (){
		mastHolderTweener.RotateTo (Quaternion.Euler (0,0,90), 1, Ease.OutBounce);
		ridingMoverTweener.isLocal = true;
		ridingMoverTweener.RotateTo (Quaternion.Euler (0,0,360), 0.5f, Ease.None);
	}

	/// <summary>
	/// Timeline: the boat rises 8 units with a spin over 1 s while the player is held without
	/// control; it then drops back over 1.2 s, control returns and popping is re-enabled; 1.5 s
	/// later the player is released and the state returns to Racing.
	/// </summary>
	public IEnumerator Hit (){
		if (state == LifeboatState.Racing) {
			state = LifeboatState.Hit;
			playerOffset = thePlayer.transform.position - transform.position;
			mastHolderTweener.MoveStop();
			transform.rotation = Quaternion.identity;
			tweener.RotateTo (Quaternion.Euler (0,0,360), 0.5f, Ease.InOutSin);
			Vector3 startPos = transform.position;
			tweener.MoveTo (startPos + new Vector3(0,8,0), 1, Ease.OutSin);
			thePlayer.canControl = false;
			holdPlayer = true;
			yield return new WaitForSeconds (1);
			tweener.MoveTo (startPos + new Vector3(0,0,0), 1.2f, Ease.InSin);
			thePlayer.canControl = true;
			poppable.canPop = true;
			yield return new WaitForSeconds (1.5f);
			holdPlayer = false;
			state = LifeboatState.Racing;
		}
	}
	
	/// <summary>
	/// Flattens boat and player to z 0 so the captured offset has no depth, and stops the riding
	/// mover and mast tweens. It turns off popping, lifts the boat 12 units and multiplies the
	/// water scroll speed by 1.9. After 1.8 s it tilts the boat and drops it back, but it never
	/// clears holdPlayer or restores Racing, so the player stays pinned to the boat.
	/// </summary>
	public IEnumerator FinalHit (){
		if (state == LifeboatState.Racing) {
			state = LifeboatState.Hit;
 			Vector3 newPosition = transform.position;
			newPosition.z = 0;
			transform.position = newPosition;
			Vector3 newPlayerPosition = thePlayer.transform.position;
			newPlayerPosition.z = 0;
			thePlayer.transform.position = newPlayerPosition;
			playerOffset = thePlayer.transform.position - transform.position;
			ridingMoverTweener.MoveStop();
			ridingMoverTweener.RotateStop();
			mastHolderTweener.MoveStop();
			poppable.canPop = false;
			transform.rotation = Quaternion.identity;
			tweener.RotateTo (Quaternion.Euler (0,0,300), 0.5f, Ease.InOutSin);
			Vector3 startPos = transform.position;
			tweener.MoveTo (startPos + new Vector3(0,12,0), 1, Ease.OutSin);
			waterObstacles.scrollSpeed *= 1.9f;
			thePlayer.canControl = false;
			holdPlayer = true;
			yield return new WaitForSeconds (1.8f);
			tweener.RotateTo (Quaternion.Euler (0,0,80), 0.5f, Ease.InOutSin);
			tweener.MoveTo (startPos + new Vector3(0,0,0), 1.2f, Ease.InSin);
		}
	}


}
