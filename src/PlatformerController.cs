/*
 * Drives a CharacterController-based side-scrolling character. Each frame, Update reads horizontal
 * and jump input, smooths speed, applies gravity and jumping, moves the controller, derives
 * velocity from the real displacement, and picks animation, facing and tilt. Jump state is kept in
 * the jump object and advanced across frames: Update stores the button time, ApplyJumping turns it
 * into upward speed and sends DidJump, ApplyGravity marks the apex, and touching ground sends
 * DidLand. The Spawn coroutine, guarded by isSpawning, resets motion, places the player at
 * spawnPoint and zLock, tweens the camera, and hands control back 0.75 seconds later. Controller
 * hits either start death on Dangerous objects or set a one-frame slide on steep slopes, while
 * FixedUpdate pins z to zLock.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof (CharacterController))]
public class PlatformerController : MonoBehaviour
{
	public bool canControl = true;
	public bool enableZLock = true;
	public float zLock = 0;
	public Transform spawnPoint;
	public bool disableControllerMove = false;
	public float slopeLimit = 45.0f;
	public Vector3 slideDir;
	public float slideSpeed = 1.0f;
	/// <summary>
	/// Counts down while the character touches a steep slope, and sliding starts only once it
	/// reaches zero. Leaving the slope resets it to slopeTimeOut, so sliding starts 0.25 s into
	/// contact, except the very first contact, which starts at zero and slides at once.
	/// </summary>
	private float slopeTimeOutTimer = 0;
	private float slopeTimeOut = 0.25f;
	public int checkPointIndex = -1;
	public bool goodTimes = true;
	public GameObject spawnEffect;
	[HideInInspector]
	public CheckPoint checkPoint;
	
	/// <summary>
	/// Jump presses are recorded in Update only while this is zero.
	/// </summary>
	private int onHighSlope = 0;
	private Vector3 slopeNormal;
	private bool animatingJump = false;
	/// <summary>
	/// Added to spawnPoint.position so the player appears 1.5 units above the point and drops onto
	/// it during the spawn wait.
	/// </summary>
	private Vector3 spawnPointOffset = new Vector3(0,1.5f,0);
	private bool isSpawning = false;
	private PCState state = PCState.Normal;
	
	public PlatformerControllerMovement movement;
	public PlatformerControllerJumping jump;
	public Tweener tweener;

	private CharacterController controller;
	private Transform activePlatform;
	private Vector3 activeLocalPlatformPoint;
	private Vector3 activeGlobalPlatformPoint;
	private Vector3 lastPlatformVelocity;

	private AnimationManager2D anim;
	private bool areEmittersOn = false;
	/// <summary>
	/// Camera z read in Start. Spawn snaps the camera to z = -4 and tweens it back to this value.
	/// </summary>
	private float toZ = 7;
	private float animDir;
	private PopController pop;

	private bool falling = false;
	private float fallTimer = 0.0f;
	
	
	public bool flipOnStart = false;
	
	/// <summary>
	/// Runs before Start, so the start-position move happens before the first Spawn. Without a
	/// PlayerStartPosition-tagged object, the scene position is kept.
	/// </summary>
	public void Awake() {
		if (PlayerData.playingFromBeginning) {
			Debug.Log("is playingFromBeginning");
			// look for Player Start Position object
			GameObject playerStartPosition = GameObject.FindWithTag("PlayerStartPosition");
			if (playerStartPosition) {
				Debug.Log("setting player to PlayerStartPosition: "+playerStartPosition.transform.position);
				transform.position = playerStartPosition.transform.position;
				
			} else {
				Debug.Log("did not find player start position, using player's current position");
			}
		}
	}
	
	public void Start() {

		// make sure object with this component is tagged as Player
		if (gameObject.tag != "Player")
			throw new System.Exception("Player is not tagged with 'Player'. Please fix!");
		
		anim = (AnimationManager2D)GetComponent(typeof(AnimationManager2D));
		controller = (CharacterController)GetComponent(typeof(CharacterController));
		pop = (PopController)GetComponent(typeof(PopController));
		tweener = (Tweener)GetComponent(typeof(Tweener));

		// Initial facing comes from the object's world forward. Later,
		// UpdateSmoothedMovementDirection replaces it only while input is held.
		movement.direction = transform.TransformDirection(Vector3.forward);
		animDir = movement.direction.x;
		Camera cam = (Camera)GameObject.FindWithTag("MainCamera").GetComponent(typeof(Camera));
		toZ = cam.transform.position.z;
		
		if (flipOnStart) {
			Vector3 lscale = transform.localScale;
			lscale.x = transform.localScale.x * -1;
			transform.localScale = lscale;
		}
		// First spawn: firstSpawn is true, so no spawnEffect is instantiated.
		StartCoroutine(Spawn(false, true));
	}
	
	public void Spawn() {
		StartCoroutine(Spawn(true, false));
	}
	
	/// <summary>
	/// true forces a negative x scale and false a positive one. A scale that already has the wanted
	/// sign is left alone, so repeated calls change nothing.
	/// </summary>
	public void FlipH(bool fh) {
		if (fh) {
			if (transform.localScale.x > 0) {
				Vector3 lscale = transform.localScale;
				lscale.x = transform.localScale.x * -1;
				transform.localScale = lscale;
			}
		} else {
			if (!fh) {
				if (transform.localScale.x < 0) {
					Vector3 lscale = transform.localScale;
					lscale.x = transform.localScale.x * -1;
					transform.localScale = lscale;
				}
			}
		}
	}
	public System.Collections.IEnumerator Spawn(bool extra, bool firstSpawn) {
		// A second call while a spawn is still running logs a warning and exits, so overlapping
		// coroutines cannot reset control twice.
		if (isSpawning) {
			Debug.Log("Warning: Extra Spawn call");
			yield break;
		}
		isSpawning = true;
		Debug.Log("player spawn");
		// drop player onto ground
		movement.direction.x = 0;
		movement.direction.y = 0;
		transform.rotation = Quaternion.identity;
		gameObject.layer = (int)PaperMoonLayers.MG;
		jump.jumping = false;
		movement.verticalSpeed = 0;
		movement.speed = 0;
		if (anim)
			anim.PlayAnimation("Idle");
		
		if (spawnPoint) {
			transform.position = spawnPoint.position + spawnPointOffset;
		}

		Vector3 pos= transform.position;
		pos.z = zLock;
		transform.position = pos;

		disableControllerMove = false;
		enableZLock = true;
		// Input is ignored until the final wait finishes, because UpdateSmoothedMovementDirection,
		// ApplyGravity and the jump check all read CanControl.
		canControl = false;
		tweener.MoveStop();
		tweener.RotateStop();
		
		// lock camera
		Camera cam = (Camera)GameObject.FindWithTag("MainCamera").GetComponent(typeof(Camera));
		Vector3 pos2 = cam.transform.position;
		pos2.z = -4;
		cam.transform.position = pos2;
		((Tweener)cam.GetComponent(typeof(Tweener))).axis = Axis.Z;
		((Tweener)cam.GetComponent(typeof(Tweener))).MoveTo( new Vector3(0, 0, toZ), 3, Ease.InOutSin );
		
		PopController popController = (PopController)GetComponent(typeof(PopController));
		if (popController)
			popController.SetState(PopControllerState.None);
		yield return new WaitForSeconds(0.25f); // wait for drop
		
		new MessagePlayerSpawn(this, firstSpawn);
		
		if (spawnPoint) {
			CheckPoint spawnCheckPoint = (CheckPoint)spawnPoint.GetComponent(typeof(CheckPoint));
			if (spawnCheckPoint)
				spawnCheckPoint.Spawn();
		}
		if (!firstSpawn)
			Instantiate(spawnEffect, transform.position, transform.rotation);
		
		yield return new WaitForSeconds(0.5f); // wait for drop
		canControl = true;
		// Update skips animation and tilt while pop.spawning is true, and collision death is
		// ignored too, so clearing it here re-enables both.
		pop.spawning = false;
		isSpawning = false;
	}
	
	public void Die() {
		StartCoroutine(Spawn(true, false));
	}
	
	/// <summary>
	/// Speed lerps toward a target of min(|h|,1) times runSpeed (running enabled, Fire2 held) or
	/// walkSpeed, with t = speedSmoothing * deltaTime. Example: speed 0, target 4, smoothing 10, dt
	/// 0.02 gives t = 0.2 and speed 0.8. Direction updates only while |h| &gt; 0.1, so facing
	/// persists when the stick is released.
	/// </summary>
	public void UpdateSmoothedMovementDirection ()
	{
		float h = Input.GetAxisRaw ("Horizontal");
		if (!CanControl())
			h = 0;
		
		// update direction and moving flag
		movement.isMoving = Mathf.Abs(h) > 0.1f;
		if (movement.isMoving) {
			movement.direction = new Vector3(h,0,0);
		}
		
		var smoothness = movement.speedSmoothing * Time.deltaTime;
		
		// make sure we never go faster than the minimum speed
		// get a normalized direction vector with the Y component removed, as we only use it horizontally
		
		var curSmooth = Mathf.Min(Mathf.Abs(h), 1.0f);
			
		// set the speed based on direction and speed parameter, using either the walking or trotting speed
		// (only if the player wants to keep on running)
		if (movement.enableRunning && Input.GetButton("Fire2") && CanControl())
			curSmooth *= movement.runSpeed;
		else
			curSmooth *= movement.walkSpeed;
		movement.speed = Mathf.Lerp(movement.speed,curSmooth, smoothness);

		// reset the hang time
		if( controller.isGrounded )
			movement.hangTime = 0;
			
		// increase time until we reach the apex
		else
		{
			// Airborne time accumulates here. Held input also builds inAirVelocity by sign(h) * dt
			// * inAirControlAcceleration, and the ground branch clears it again.
			movement.hangTime = movement.hangTime + Time.deltaTime;
			if( movement.isMoving )
				movement.inAirVelocity = movement.inAirVelocity + new Vector3( Mathf.Sign(h), 0, 0 ) * Time.deltaTime * movement.inAirControlAcceleration;
		}
	}
	
	public void FixedUpdate() {
		if (enableZLock) {
			Vector3 pos = transform.position;
			pos.z = zLock;
			transform.position = pos;
		}
	}
	
	/// <summary>
	/// Two gates: no jump within repeatTime of the last one, and a jump only when grounded,
	/// enabled, and the press is under jump.timeout seconds old. That lets a press made just before
	/// landing still count.
	/// </summary>
	public void ApplyJumping() {
		// deny jumping every now and then
		if( jump.lastTime + jump.repeatTime > Time.time )
			return;

		// Prevent jumping too fast after each other
		if( controller.isGrounded && jump.enabled && Time.time < jump.lastButtonTime + jump.timeout ) {
			// Upward speed from v = sqrt(2 * height * gravity). Example: height 1 and gravity 20
			// give sqrt(40), about 6.32.
			movement.verticalSpeed = CalculateJumpVerticalSpeed (jump.height);
			SendMessage ("DidJump", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public bool CanControl () {
		return canControl;
	}
	
	/// <summary>
	/// While rising with jump held, below lastStartHeight + extraHeight and not touching the
	/// ceiling, gravity is skipped, so holding the button extends the jump. Otherwise grounded
	/// frames use a small downward speed, which keeps the controller pressed into the ground.
	/// Airborne frames subtract gravity * dt, clamped at -maxFallSpeed.
	/// </summary>
	public void ApplyGravity () {

		bool jumpButton = Input.GetButton("Jump");
		if (!CanControl())
			jumpButton = false;
		
		// When we reach the apex of the jump we send out a message
		if( jump.jumping && !jump.reachedApex )
			if( movement.verticalSpeed <= 0.0 ) {
				jump.reachedApex = true;
				SendMessage("DidJumpReachApex", SendMessageOptions.DontRequireReceiver);
			}

		if( jump.jumping && movement.verticalSpeed > 0.0 && jumpButton && transform.position.y < jump.lastStartHeight + jump.extraHeight && !IsTouchingCeiling())
		{
		} else
		{
			if( controller.isGrounded )
				movement.verticalSpeed = movement.gravity * -1 * Time.deltaTime;
			
			else movement.verticalSpeed -= movement.gravity * Time.deltaTime;
			// Make sure we don't fall any faster than maxFallSpeed. This gives our character a terminal velocity.
			movement.verticalSpeed = Mathf.Max(movement.verticalSpeed, movement.maxFallSpeed*-1);
		}
	}
			
	public float CalculateJumpVerticalSpeed (float targetJumpHeight) {
		// From the jump height and gravity we deduce the upwards speed for the character to reach at the apex.
		return Mathf.Sqrt(2 * targetJumpHeight * movement.gravity);
	}
	
	public void DidJump () {
		jump.jumping = true;
		jump.reachedApex = false;
		jump.lastTime = Time.time;
		jump.lastStartHeight = transform.position.y;
		// Setting this far in the past makes ApplyJumping's timeout check fail until a new press,
		// so one press yields one jump.
		jump.lastButtonTime = -10;
		new MessagePlayerJump(this);
	}
	
    public void DidLand () {
        if (anim) {
			// The landing animation and MessagePlayerLand happen only when an AnimationManager2D
			// is present.
			anim.PlayAnimation("Land", false, 0);
			new MessagePlayerLand(this);
		}
    }
    
    public void UpdateEffects () {
        bool wasEmitting = areEmittersOn;
        // Emitters run only while jumping and rising. Children are looked up only when this value
        // changes, not every frame.
        areEmittersOn = jump.jumping && (movement.verticalSpeed > 0);
        if (wasEmitting != areEmittersOn)
            foreach (ParticleEmitter emitter in GetComponentsInChildren(typeof(ParticleEmitter)))
                emitter.emit = areEmittersOn;
    }
	
	/// <summary>
	/// Order matters: input, then animation and facing, then ApplyGravity before ApplyJumping, so a
	/// new jump speed overwrites this frame's gravity before the Move.
	/// </summary>
	public void Update() {

		// normal jump input
		if (Input.GetButtonDown ("Jump") && CanControl() && onHighSlope == 0) {
			jump.lastButtonTime = Time.time;
		}
	
		// move logic, update smoothing
		UpdateSmoothedMovementDirection();
		
		if (controller.isGrounded)
			fallTimer = 0;

		// animation
		if (anim) {
			bool spawning = pop.spawning;
			// should not animate if spawning
			if (!spawning) {
				if (jump.jumping) {
					if (!jump.reachedApex) {
						// animatingJump keeps Jump from restarting each frame. It is cleared only
						// once grounded in the walk or idle branches.
						if (!animatingJump) {
					    	anim.PlayAnimation("Jump", false, 0);
					    	anim.QueueAnimation("JumpEnd");
					    	animatingJump = true;
						}
					} else {
						if (!anim.IsAnimating("Fall"))
					    	anim.PlayAnimation("Fall");
					}
				} else {
					if (!controller.isGrounded) {
						// play fall animation
						if (fallTimer < 0.1f)
							fallTimer += Time.deltaTime;
						else {
							fallTimer += Time.deltaTime;
							falling = true;
							if (!anim.IsAnimating("Fall"))
						    	anim.PlayAnimation("Fall");
						}
					} else if (movement.isMoving) {
			            animatingJump = false;
						if (!anim.IsAnimating("Walk") && !anim.IsAnimating("Land"))
				            anim.PlayAnimation("Walk");
				    } else {
				        animatingJump = false;
						if (!anim.IsAnimating("Land") && !anim.IsAnimating("Idle"))
				            anim.PlayAnimation("Idle");
				    }
			    }
			}
		}
			
		// direction
		if ((movement.direction.x < 0 && transform.localScale.x < 0) || (movement.direction.x > 0 && transform.localScale.x > 0)) {
			Vector3 lscale = transform.localScale;
			lscale.x = transform.localScale.x * -1;
			transform.localScale = lscale;
		}
		
	    ApplyGravity ();

        ApplyJumping ();
		
		// Calculate actual motion
		Vector3 oldPos = transform.position;
		Vector3 motion = new Vector3(0, this.movement.verticalSpeed, 0);
		// A slide replaces horizontal input for one frame only. OnControllerColliderHit must set
		// slideDir again on each frame of contact.
		if (slideDir == Vector3.zero) {
			motion += this.movement.direction * this.movement.speed;
		} else {
			// only apply once then reset to 0
			motion += slideDir*slideSpeed;
			slideDir = Vector3.zero;
		}
        motion *= Time.deltaTime;
        
		if (!disableControllerMove) {
			// Move the controller
			this.movement.collisionFlags = controller.Move(motion);
			
			// Equality means only a pure ceiling hit counts, unlike IsTouchingCeiling. Upward
			// speed above 0.1 is cancelled, the apex is marked, and resetting lastTime holds off
			// another jump for repeatTime.
			if (this.movement.collisionFlags == CollisionFlags.CollidedAbove) {
				if (this.movement.verticalSpeed > 0.1f)
					this.movement.verticalSpeed = 0;
				jump.reachedApex = true;
				jump.lastTime = Time.time;
			}
		}
		
		// Calculate the velocity based on the current and previous position.  
		// This means our velocity will only be the amount the character actually moved as a result of collisions.
		this.movement.velocity = (transform.position - oldPos) / Time.deltaTime;
		
		
		// rotate player while falling
		if (goodTimes && !pop.spawning) {
			// Tilt angle is twice the horizontal velocity in degrees. Example: 5 units/s gives 10
			// degrees.
			float turnspeed = this.movement.velocity.x*2;
			Quaternion rotation = transform.rotation;
			Vector3 euler = rotation.eulerAngles;
			euler.z = turnspeed;
			rotation.eulerAngles = euler;
			transform.rotation = rotation;
		}
		
		if(controller.isGrounded) {
			movement.inAirVelocity = Vector3.zero;
			
			// From being in the air we found ourselves on the ground
			if(jump.jumping) {
				jump.jumping = false;
				SendMessage("DidLand", SendMessageOptions.DontRequireReceiver);
				
				Vector3 jumpMoveDirection = this.movement.direction * this.movement.speed + this.movement.inAirVelocity;
				if (jumpMoveDirection.sqrMagnitude > 0.01f)
					this.movement.direction = jumpMoveDirection.normalized;
			}
			else if (falling) {
				fallTimer = 0.0f;
				SendMessage("DidLand", SendMessageOptions.DontRequireReceiver);
				falling = false;
			}
		}
		UpdateEffects();
	}

	// slide down steep slopes
	public void OnControllerColliderHit (ControllerColliderHit hit) {
		GameObject obj = hit.collider.gameObject;
		if (obj.GetComponent(typeof(Dangerous)) && pop.spawning == false) {
			// kill player
			
			PopController popController = (PopController)gameObject.GetComponent(typeof(PopController));
			if (popController)
				popController.StartCoroutine(popController.DoDeath(Danger.DangerousEnemy, null, null));
		}
		// A surface counts as a steep slope when its normal faces upward but is more than
		// slopeLimit from vertical. slideDir is the normal's horizontal part, pointing downhill.
		// Example: normal (0.87, 0.5, 0) is 60 degrees from up, over 45, so slideDir is (1, 0, 0).
		float angle = Vector3.Angle( hit.normal, Vector3.up );
		if (hit.normal.y >= 0 && angle > slopeLimit) {
			if (slopeTimeOutTimer <= 0) {
				slideDir = hit.normal;
				slideDir.y = 0;
				slideDir = slideDir.normalized;
				Debug.DrawRay(hit.point, slideDir*2);
			}
			slopeTimeOutTimer -= Time.deltaTime;
		} else {
			slopeTimeOutTimer = slopeTimeOut;
			slideDir = new Vector3(0,0,0);
		}
	}
	
	// get player speed
	public float GetSpeed () {
		return movement.speed;
	}
	
	// get player velocity
	public Vector3 GetVelocity () {
		return movement.velocity;
	}

	// check if player is moving
	public bool IsMoving () {
		return movement.isMoving;
	}
	
	// check if player is jumping
	public bool IsJumping () {
		return jump.jumping;
	}
	
	/// <summary>
	/// Bitwise test, so a ceiling hit still counts when combined with side or ground contact.
	/// </summary>
	public bool IsTouchingCeiling() {
        return (movement.collisionFlags & CollisionFlags.CollidedAbove) != 0;
	}
	
	public Vector3 GetDirection () {
		return movement.direction;
	}
	
	// get player air hang time
	public float GetHangTime () {
		return movement.hangTime;
	}
	
	public void Reset () {
		// Unity calls Reset when the component is added or reset in the editor. Tagging here
		// satisfies the check in Start.
		gameObject.tag = "Player";
	}
	
	public void SetControllable (bool controllable) {
		canControl = controllable;
	}
}
