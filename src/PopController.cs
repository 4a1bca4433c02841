/*
 * Handles a character being popped or killed. Collisions and triggers go through HandleCollider,
 * which runs DoDeath with a hit-out or hit-in danger when the other object's Poppable is popping,
 * then marks this controller FlyingOut. DoDeath animates the body away, reports an enemy kill or a
 * player hit through a message object, waits for the tweens, then sends Die to the object's own
 * components. Update also lets a controllable character pop every registered Poppable through
 * PopManager.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PopController : MonoBehaviour {

	// Whether or not this character is in the scoring zone
	[HideInInspector]
	public bool isInScoreZone = false;
	
	[HideInInspector]
	public PoppableGroup poppableGroup;
	
	
	public GameObject hitEffect;

	
	private Tweener tweener;
	private PlatformerController pc;
	private Killable kb;
	private Dangerous dangerous;
	/// <summary>
	/// Set once DoDeath commits to a death; later DoDeath calls then do nothing.
	/// </summary>
	public bool spawning = false;
	private AnimationManager2D anim;
	private float scoringRange = 12.0f;
	private float soundRange = 24.0f;
	private PopControllerState state = PopControllerState.None;
	
	public void Start (){
		tweener = (Tweener)GetComponent(typeof(Tweener));
		pc = (PlatformerController)GetComponent(typeof(PlatformerController));
		anim = (AnimationManager2D)GetComponent(typeof(AnimationManager2D));
		kb = (Killable)GetComponent(typeof(Killable));
		dangerous = (Dangerous)GetComponent(typeof(Dangerous));
	}
	
	public void Update (){
		if (tweener.IsMoving() && pc) {
			pc.movement.verticalSpeed = 0.0f;
		}
		
		if (pc && pc.canControl && Input.GetButtonDown ("Pop") && PopManager.CanPop()) {
			PopManager.DoPop();
		}
	}
	
	public void SetState (PopControllerState state){
		this.state = state;
	}
	
	public void OnCollisionEnter (Collision collision){
		HandleCollider (collision.collider);
	}
	
	public void OnTriggerEnter (Collider other){
		HandleCollider (other);
	}
	
	public IEnumerator DoDeath ( Danger death, GameObject killer, GameObject killee  ){
		if (!spawning) { // Only do this once
			
			// The player controller is frozen before the outcome is chosen, even when die ends up
			// false.
			if (pc) {
				pc.canControl = false;
				pc.enableZLock = false;
				pc.movement.verticalSpeed = 0.0f;
				pc.disableControllerMove = true;
			}
			
			Tweener tweener = (Tweener)GetComponent (typeof(Tweener));
			bool die = true;
			
			Quaternion rot = Quaternion.identity;
			float animTime = 0.3f;
			
			Vector3 pos = transform.position;
			// Hit deaths throw the body along z: HitOut moves it by -6 and puts it on the FG
			// layer, HitIn moves it by +5.5 and puts it on the BG layer.
			if ( death == Danger.HitOut || death == Danger.HitIn) {

				Instantiate (hitEffect,transform.position, transform.rotation);
				
				bool popOut = (death == Danger.HitOut);
				tweener.axis = Axis.YZ;
				if (popOut) {
					tweener.MoveTo (transform.position + new Vector3(0,1,-6), animTime, Ease.OutSin);
					gameObject.layer = (int)PaperMoonLayers.FG;
				} else {
					tweener.MoveTo (transform.position + new Vector3(0,3,5.5f), animTime, Ease.OutSin);
					gameObject.layer = (int)PaperMoonLayers.BG;
				}
			} else if (death != Danger.None && ((pc && death != Danger.Player) || (kb && kb.CanBeKilledBy (death)))) {
				rot = transform.rotation;
				// A random sign times a 0 to 1 value gives a tilt between -90 and 90 degrees.
				rot.eulerAngles = new Vector3 (0, 0, (Random.value > 0.5f ? -1 : 1) * Random.value * 90);
				tweener.RotateTo (rot, 0.5f, Ease.OutSin);
				tweener.MoveTo (transform.position + new Vector3(0,2,-3), animTime, Ease.OutSin);
			} else {
				die = false;
			}

			if (die) {
				// For a non-player, scoring is turned off when the spawner's score cap is reached,
				// the death was a fall, or the player is outside scoringRange. The message is
				// created after these checks so it gets the final scoreKill, and the spawner count
				// rises only for scored kills.
				if (!pc) {
					SpawnTracker spawnTracker = (SpawnTracker)GetComponent (typeof(SpawnTracker));
					if (spawnTracker && spawnTracker.spawner.timesEnemiesScored >= spawnTracker.spawner.timesToScoreEnemies) kb.scoreKill = false;
					if (death == Danger.FallOut) kb.scoreKill = false;
					if (!IsInScoringRange()) kb.scoreKill = false;
					new MessageEnemyKilled (kb);
					if (kb.scoreKill && spawnTracker) spawnTracker.spawner.timesEnemiesScored += 1;
				} else if (pc) {
					new MessagePlayerHit (pc);
				}
				
				spawning = true;
						
				if (anim && anim.GetAnimationByName("Die")!=-1) anim.PlayAnimation ("Die");

				// The joint and the Dangerous component are removed before the body falls.
				ConfigurableJoint configJoint = (ConfigurableJoint)GetComponent (typeof(ConfigurableJoint));
				if (configJoint) Destroy (configJoint);
				if (dangerous) Destroy (dangerous);
				
				yield return new WaitForSeconds (animTime);
				tweener.MoveTo (transform.position + new Vector3(0,-10,0), 0.75f, Ease.InSin);
				yield return new WaitForSeconds (.75f);
				
				// pos is the position from before the death tweens; DontRequireReceiver avoids an
				// error when no component defines Die.
				gameObject.SendMessage ("Die", pos, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	/// <summary>
	/// Compares squared distances to avoid a square root: scoringRange 12 gives a threshold of 144,
	/// so a player 10 units away (100) counts and one 13 away (169) does not; if no player is
	/// found, the result is false.
	/// </summary>
	public bool IsInScoringRange () {
		GameObject player = GameObject.FindWithTag ("Player");
		if (player) {
			float sqrDistance = (player.transform.position - transform.position).sqrMagnitude;
			return (sqrDistance < (scoringRange * scoringRange));
		}
		return false;
	}
	
	public void HandleCollider (Collider other){
		Poppable otherPoppable = (Poppable)other.GetComponent(typeof(Poppable));
		
		// The FlyingOut check keeps a second contact during the same pop from starting another
		// death.
		if (otherPoppable && (state != PopControllerState.FlyingOut) && otherPoppable.IsPopping() && otherPoppable.WillPopEntity()) {
			bool hitout = otherPoppable.IsHitOut();
			if (hitout)
				StartCoroutine (DoDeath (Danger.HitOut, otherPoppable.gameObject, null));
			else
				StartCoroutine (DoDeath (Danger.HitIn, otherPoppable.gameObject, null));
			state = PopControllerState.FlyingOut;
		}
	}

	public void OnDrawGizmos () {
		return;
	}
}
