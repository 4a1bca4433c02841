/*
 * Moves an object between three depth layers (BG, MG, FG) when it is popped, and animates each
 * move with the required Tweener. Start registers the object with PopManager and snaps it to the
 * depth of its current layer. DoPop acts only when canPop is set and the player's PopController is
 * in the same PoppableGroup. ForcePop then advances the state, counts toward an optional multi-pop
 * trigger and tweens to the new depth. The In and Out states swap between inPopLayer and
 * outPopLayer, while the three cycle states step inPopLayer itself.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
[RequireComponent (typeof(Tweener))]
public class Poppable : MonoBehaviour
{
	public float zBGoff = 0.0f;
	public float zMGoff = 0.0f;
	public float zFGoff = 0.0f;
	
	/// <summary>
	/// Base depths before the inspector offsets are added: BG at +1.5, MG at 0 and FG at -1.5 in
	/// local z.
	/// </summary>
	private float zBG = 1.5f;
	private float zMG = 0.0f;
	private float zFG = -1.5f;
	
	/// <summary>
	/// inPopLayer is used in In and every cycle state, and outPopLayer only in Out (see
	/// GetCurrentPopLayer).
	/// </summary>
	public PopLayer inPopLayer = PopLayer.BG;
	public PopLayer outPopLayer = PopLayer.MG;
	
	public bool canPop = true;
	
	public bool willKill = true;
	
	public PopState popState = PopState.In;
	
	private float popTransTime = 0.4f;
	
	public bool setPlayerZLock = false;
	
	private Transform thePlayer;
	PlatformerController thePlayerPlat;
	PopController thePlayerPop;
	
	private bool isPushable = false;

	[HideInInspector] public PoppableGroup poppableGroup;
	
	/// <summary>
	/// Direction for CyclePingPong: positive steps from BG toward FG, otherwise from FG toward BG.
	/// TogglePopState flips it at each end.
	/// </summary>
	public int cycleDir = 1;
	
	// MultiPop triggers
	// Used when e.g. a thing should only pop when the player has popped the object a certain amount of times
	public int multiPopTriggerThreshold = 4;
	public bool multiPopTriggerOnce = true;
	public Transform multiPopTriggerObject; // object to send message to
	/// <summary>
	/// Becomes -1 after a one-shot trigger fires, which ForcePop treats as permanently disabled.
	/// </summary>
	private int multiPopTriggerCounter = 0; // counts number of pops the player has done on this object
	
	/// <summary>
	/// True while the Tweener is still moving this object, i.e. during a pop animation.
	/// </summary>
	public bool IsPopping(){ return ((Tweener)GetComponent( typeof(Tweener) )).IsMoving();}
	
	/// <summary>
	/// Only unregisters from PopManager; this method does not destroy the object.
	/// </summary>
	public void Die()
	{
		PopManager.RemovePoppable( this );
	}
    /// <summary>
    /// Clears the whole PopManager list, not just this entry, whenever a level loads.
    /// </summary>
    public void OnLevelWasLoaded()
    {
        PopManager.ClearPoppables();
    }
	public void Start () 
	{
		// Registers first, then overwrites local z from the current layer, so the z placement in
		// the scene is discarded.
		PopManager.AddPoppable( (Poppable)GetComponent( typeof(Poppable) ) );
		transform.localPosition = GetPopPosition( GetCurrentPopLayer() );	
		// Needs an object tagged Player that carries PlatformerController and PopController; if
		// FindWithTag returns null, the .transform access throws.
		thePlayer = GameObject.FindWithTag("Player").transform;
		thePlayerPlat = (PlatformerController)thePlayer.GetComponent( typeof(PlatformerController) );
		thePlayerPop = (PopController)thePlayer.GetComponent( typeof(PopController) );
		
		if ( gameObject.layer == LayerMask.NameToLayer("Pushable") )
			isPushable = true;
	}
	
	/// <summary>
	/// Keeps local x and y and replaces only z; for example BG with zBGoff 0.25 gives z = 1.75.
	/// </summary>
	public Vector3 GetPopPosition( PopLayer popLayer )
	{
		Vector3 v = transform.localPosition;
		switch (popLayer)
		{
		case PopLayer.BG:
            v.z = zBG + zBGoff;
            break;
		case PopLayer.MG:
            v.z = zMG + zMGoff;
            break;
		case PopLayer.FG:
            v.z = zFG + zFGoff;
            break;
		}
        return v;
	}
	
	public PopLayer GetCurrentPopLayer()
	{
		if ( popState == PopState.In || popState == PopState.CycleForward || popState == PopState.CycleBackward || popState == PopState.CyclePingPong)
			return inPopLayer;
		return outPopLayer;
	}
	
	/// <summary>
	/// The player and this object must reference the same group; when neither is in any group, both
	/// are null and the pop still proceeds.
	/// </summary>
	public void DoPop()
	{		
		if ( canPop && (thePlayerPop.poppableGroup == poppableGroup) )
			StartCoroutine( ForcePop() );
	}
	
	/// <summary>
	/// Toggles the state first, so GetCurrentPopLayer below returns the destination layer. Starting
	/// this directly skips the canPop and group checks in DoPop.
	/// </summary>
	public IEnumerator ForcePop()
	{		
		TogglePopState();
		
		// MultiPop trigger
		if (multiPopTriggerObject != null && multiPopTriggerCounter != -1)
		{
			// With threshold 4, the fourth pop sends Activate. With multiPopTriggerOnce the
			// counter becomes -1 and the outer check blocks further counting; otherwise it
			// restarts at 0.
			multiPopTriggerCounter++;
			
			if (multiPopTriggerCounter >= multiPopTriggerThreshold)
			{
				multiPopTriggerObject.SendMessage("Activate",SendMessageOptions.DontRequireReceiver);
				
				// set multiPopTriggerCounter back to zero or set to -1 so it won't ever trigger again.
				if (multiPopTriggerOnce)
					multiPopTriggerCounter = -1;
				else
					multiPopTriggerCounter = 0;
			}
		}
		
		((Tweener)GetComponent( typeof(Tweener) )).isLocal = true;
		((Tweener)GetComponent( typeof(Tweener) )).MoveTo( GetPopPosition( GetCurrentPopLayer() ) , popTransTime, Ease.OutBounce );
		// Ends the coroutine after the same duration as the tween.
		yield return new WaitForSeconds( popTransTime );
	}
	/// <summary>
	/// The lock runs in Update, LateUpdate and FixedUpdate, so the player's z is reset in every
	/// update phase.
	/// </summary>
	public void Update()
	{
		UpdatePlayerZLock();
	}
	public void LateUpdate()
	{
		UpdatePlayerZLock();
	}
	public void FixedUpdate()
	{
		UpdatePlayerZLock();
	}
	/// <summary>
	/// Copies this object's world z onto the player and into the controller's zLock. With several
	/// locking objects, whichever updates last wins.
	/// </summary>
	public void UpdatePlayerZLock()
	{
		// if true, make sure player stays in the zlocking plane
		if (setPlayerZLock == true)
		{
			float myDepth = transform.position.z;
			Vector3 playerPos = thePlayerPlat.transform.position;
			playerPos.z = myDepth;
			thePlayerPlat.transform.position = playerPos;
			thePlayerPlat.zLock = transform.position.z;
		}
	}
	/// <summary>
	/// Returns false when willKill is off. Cycle states always return true. In returns false only
	/// when the out layer is MG. Every other case, including Out, returns true.
	/// </summary>
	public bool WillPopEntity()
	{
		if (willKill == false)
			return false;
		
		if ( popState == PopState.CycleForward || popState == PopState.CycleBackward || popState == PopState.CyclePingPong )
			return true;
		
		if ( (popState == PopState.In) && (outPopLayer == PopLayer.MG) )
			return false;
		
		return true;
	}
	/// <summary>
	/// Answers from the current layer and state: ping-pong by cycleDir, CycleForward unless at BG,
	/// CycleBackward only at FG, In never, and Out or any other state always.
	/// </summary>
	public bool IsHitOut()
	{
		if ( popState == PopState.CyclePingPong )
		{
			if ( cycleDir > 0 )
				return true;
			else
				return false;
		}
		else if ( popState == PopState.CycleForward )
		{
			if ( inPopLayer == PopLayer.BG )
				return false;
			return true;
		}
		else if ( popState == PopState.CycleBackward )
		{
			if ( inPopLayer == PopLayer.FG )
				return true;
			return false;
		}
		else if ( popState == PopState.In )
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Advances exactly one step per call; afterwards GetCurrentPopLayer gives the destination.
	/// </summary>
	public void TogglePopState()
	{
		if ( popState == PopState.CyclePingPong )
		{
			if ( cycleDir > 0 )
			{
				// Trace from BG with cycleDir 1: MG, FG, then MG (cycleDir becomes -1), BG, then
				// MG (cycleDir back to 1).
				if ( inPopLayer == PopLayer.BG )
					inPopLayer = PopLayer.MG;
				else if ( inPopLayer == PopLayer.MG )
					inPopLayer = PopLayer.FG;
				else if ( inPopLayer == PopLayer.FG )
				{
					inPopLayer = PopLayer.MG;
					cycleDir = -1;
				}
			}
			else
			{
				if ( inPopLayer == PopLayer.FG )
					inPopLayer = PopLayer.MG;
				else if ( inPopLayer == PopLayer.MG )
					inPopLayer = PopLayer.BG;
				else if ( inPopLayer == PopLayer.BG )
				{
					inPopLayer = PopLayer.MG;
					cycleDir = 1;
				}
			}
		}
		else if ( popState == PopState.CycleForward )
		{
			// Forward order is BG, MG, FG, then wraps to BG. The else-if chain prevents more than
			// one step per call.
			if ( inPopLayer == PopLayer.BG )
				inPopLayer = PopLayer.MG;
			else if ( inPopLayer == PopLayer.MG )
				inPopLayer = PopLayer.FG;
			else if ( inPopLayer == PopLayer.FG )
				inPopLayer = PopLayer.BG;
		}
		else if ( popState == PopState.CycleBackward )
		{
			// Backward order is BG, FG, MG, then back to BG.
			if ( inPopLayer == PopLayer.BG )
				inPopLayer = PopLayer.FG;
			else if ( inPopLayer == PopLayer.FG )
				inPopLayer = PopLayer.MG;
			else if ( inPopLayer == PopLayer.MG )
				inPopLayer = PopLayer.BG;
		}
		else if ( popState == PopState.In )
		{
			// In switches to Out and constructs a MessagePopIn with this transform; the else
			// branch switches back to In with a MessagePopOut.
			popState = PopState.Out;
			new MessagePopIn( transform );
		}
		else
		{
			popState = PopState.In;
			new MessagePopOut( transform );
		}
		
		// Off the middle layer, a pushable object is made kinematic and any LockTo2D is unlocked
		// while the tween places it.
		if ( isPushable )
		{
			PopLayer current = GetCurrentPopLayer();
			if ( current != PopLayer.MG )
			{
				// this was the only way to ensure the boulder perfectly lined up every time
				((Rigidbody)GetComponent( typeof( Rigidbody ) )).isKinematic = true;
				RemoveLockTo2D();
			}
		}
	}
	/// <summary>
	/// Undoes the TogglePopState change once a pushable object has settled back on MG: physics
	/// resumes and LockTo2D is ensured.
	/// </summary>
	public void OnTweenerStop()
	{
		if ( isPushable )
		{
			PopLayer current = GetCurrentPopLayer();
			if ( current == PopLayer.MG )
			{
				// kicks things back into place after kinematic lock
				((Rigidbody)GetComponent( typeof( Rigidbody ) )).isKinematic = false;
				AddLockTo2D();
			}
		}	
	}
	
	/// <summary>
	/// Adds LockTo2D only if none exists, so repeated stops never stack components.
	/// </summary>
	public void AddLockTo2D()
	{
		if ( GetComponent( typeof(LockTo2D) ) == null)
			gameObject.AddComponent( typeof(LockTo2D) );
	}
	/// <summary>
	/// Calls Unlock on an attached LockTo2D rather than removing it, and does nothing when none is
	/// attached.
	/// </summary>
	public void RemoveLockTo2D()
	{
		LockTo2D x = (LockTo2D)GetComponent( typeof(LockTo2D) );
		if (x)
			x.Unlock();
	}
}
