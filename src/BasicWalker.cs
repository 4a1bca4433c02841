/*
 * Moves an enemy along the ground under it and turns it round when a non-player collider blocks
 * the way ahead. FixedUpdate calls IsOnGround, which casts two short downward rays and stores the
 * hit normal in moveNormal when the slope is climbable. Update then steps perpendicular to that
 * normal and eases the rotation toward it. While the Poppable component reports a layer other than
 * MG, the walker stops unless canMoveWhilePopped is set, and it counts as grounded so gravity is
 * skipped. A positive popSelfDelay forces a pop each time that many seconds pass.
 */
using UnityEngine;

// Basic enemy that walks back and forth forever
// Simply does a raycast in its walking direction to check for a wall, if one is found, turn around!
[System.Serializable]
public class BasicWalker : MonoBehaviour {

	public float walkSpeed=0.2f;
	/// <summary>
	/// Expected to be +1 or -1: it scales the step in Update and picks the side the wall ray points
	/// to in CanMoveDir.
	/// </summary>
	public int dir=1;
	public float groundedDistance=0.5f;
	public bool flyer=false;
	public bool turn=true;
	public bool doRoll=false;
	public Vector3 rollAmount = new Vector3(0, 0, 2);
	public float gravityScale=0.25f;
	public bool rotateToNormal=true;

	public PopLayer popLayer = PopLayer.MG;
	
	private float climbableSlope = 0.6f;
	private float normalSleepMultiplier = 10;
	public Vector3 moveNormal = new Vector3(0,1,0);

	AnimationManager2D anim;

	// for poppable enemies only
	public float popSelfDelay = 0f;
	private float popSelfDelayCounter = 0f;
	Poppable poppable;
	public bool canMoveWhilePopped = false;

	public void Start () {
		anim = (AnimationManager2D)GetComponent (typeof(AnimationManager2D));
		// Mirrors the x scale when starting with dir 1 so the sprite faces its walking direction;
		// each turn in Update flips it again.
		if(dir==1)
		{
			this.transform.localScale = new Vector3( transform.localScale.x*-1, transform.localScale.y, transform.localScale.z);
		}

		poppable = (Poppable)GetComponent(typeof(Poppable));
	}
	
	public void Update () {
		if(!poppable || poppable.GetCurrentPopLayer() == PopLayer.MG || canMoveWhilePopped)
		{
			if(CanMoveDir())
			{
				float moveAmount = dir*walkSpeed*Time.deltaTime;

				// The step is the normal turned 90 degrees clockwise, (ny, -nx): on flat ground
				// the normal (0,1,0) gives (1,0,0), so dir 1 walks toward +x.
				Vector3 moveAmountVec = new Vector3(moveNormal.y,
				                                    moveNormal.x*-1,
				                                    0)*moveAmount;
				transform.position += moveAmountVec;
				
				// rotate
				if(rotateToNormal) {
					Vector3 normal = moveNormal;
					// Measures the angle from straight up, since atan2(1,0) is 90 degrees: a flat
					// normal gives 0, a normal of (0.6,0.8) gives 53.13 - 90 = about -37 degrees.
					float angle = Mathf.Rad2Deg * ( Mathf.Atan2(normal.y,normal.x) - Mathf.Atan2(1,0) );
					Quaternion toRotation = Quaternion.Euler(0, 0, angle);
					// Interpolate normal to target
					transform.rotation = Quaternion.Slerp(transform.rotation, toRotation, Time.deltaTime * normalSleepMultiplier);
				}
			
			}
			else
			{
				if(turn)
				{
					// Turning happens only when CanMoveDir reports a wall; with turn false the
					// walker just stands at the wall.
					dir *=-1;
					this.transform.localScale = new Vector3( transform.localScale.x*-1, transform.localScale.y, transform.localScale.z);
				}
			}
		}

		if(popSelfDelay > 0f)
		{
			popSelfDelayCounter += Time.deltaTime;
			
			if(popSelfDelayCounter > popSelfDelay)
			{
				popSelfDelayCounter = 0f;
				poppable.StartCoroutine(poppable.ForcePop());
			}
		}
	}

	public void Die() {
	}

	public void FixedUpdate () {

		//Only do gravity if we're not flyer and far from ground
		bool grounded = IsOnGround();
		if(!flyer && !grounded)
		{
			DoGravity();
		}
		
		if(doRoll)
		{
			this.transform.Rotate( rollAmount*dir*-1 );		
		}
	}
	
	public void DoGravity() {
		// Gravity is a fixed drop of gravityScale per physics step, with no acceleration and no
		// time scaling.
		this.transform.position += -Vector3.up*gravityScale;
	}
	
	// returns true if onground
	public bool IsOnGround() {

		if(poppable && poppable.GetCurrentPopLayer() != PopLayer.MG)
			return true;

		RaycastHit hit = new RaycastHit();
		
		int tempMask = 1 << 2;
		int originOffset = 0;
		float eyeOff = 0.2f;
		
		tempMask = ~tempMask;
		
		Debug.DrawRay(transform.position - Vector3.up*originOffset - Vector3.right*eyeOff, -Vector3.up*groundedDistance, Color.red);
		Debug.DrawRay(transform.position - Vector3.up*originOffset + Vector3.right*eyeOff, -Vector3.up*groundedDistance, Color.red);
		
		// Reset to straight up on each call, so leaving a slope or landing on a face that is too
		// steep goes back to level walking.
		moveNormal = new Vector3(0,1,0);

		// The left ray is tried first and the right one only if it misses; the first hit decides
		// the normal. The inverted mask casts against every layer except layer 2, Unity's built-in
		// Ignore Raycast layer.
		if (Physics.Raycast (transform.position - Vector3.up * originOffset - Vector3.right * eyeOff, -Vector3.up, out hit, groundedDistance, tempMask)) {
			
			// With climbableSlope at 0.6, only normals with y of at least 0.6 (slopes up to about
			// 53 degrees) steer movement; steeper hits still count as ground.
			if(hit.normal.y >= climbableSlope)
				moveNormal = hit.normal;

			return true;
		}
		else if (Physics.Raycast (transform.position - Vector3.up * originOffset + Vector3.right * eyeOff, -Vector3.up, out hit, groundedDistance, tempMask)) {
			
			if(hit.normal.y >= climbableSlope)
				moveNormal = hit.normal;
			
			return true;
		}
		else
		{
			return false;
		}
	}
	
	
	// check in move direction for a wall
	public bool CanMoveDir() {
		RaycastHit hit = new RaycastHit();
		
		int tempMask = 1 << 2;
		tempMask = ~tempMask;

		float ray_FrontDist = 0;
		// The ray reaches ahead in proportion to the width: a local x scale of 2 gives a 1.5 unit
		// ray.
		float ray_FrontLen = Mathf.Abs(transform.localScale.x)*0.75f;
		float ray_Sign = -1;
		
		GameObject collObject = null;

		// ray_Sign becomes -dir, so -right*ray_Sign equals right*dir and the ray points the way
		// the walker moves.
		ray_Sign *= dir;
		Debug.DrawRay (transform.position - Vector3.right*ray_Sign*ray_FrontDist, -Vector3.right * ray_FrontLen*ray_Sign, Color.red);
		if (Physics.Raycast (transform.position - Vector3.right*ray_Sign * ray_FrontDist, -Vector3.right*ray_Sign, out hit, ray_FrontLen, tempMask)) {
			collObject = hit.collider.gameObject;

			// A hit on the Player leaves the path open, so touching the player never turns the
			// walker.
			if(collObject)
			{
				// we detected a collision and it wasn't the player
				if(collObject.tag!="Player")
					return false;
			}
		}
		return true;
	}
	
	public void Main () {
}
}
