/*
 * Stages the clock boss intro as a coroutine. It slides DestroQuad down, opens the monster's mouth
 * and plays the "Loud" track. It then holds the player in Idle with input off while the camera
 * pulls back along Z and the monster rises 40 units. After six seconds it gives control back,
 * starts the ClockBoss cycle and enables the boss trigger and the saw's wiggle.
 */
using UnityEngine;
using System.Collections;

// Starts the clock boss fight: clears the quad, raises the monster and hands control back to the player
[System.Serializable]
public class ClockBossInit : MonoBehaviour {

	public IEnumerator Activate () {
		GameObject obj=null;
		GameObject camera=null;
		TrackManager audio;
		GameObject player;

		obj = GameObject.Find("DestroQuad");
		camera = GameObject.Find("Main Camera");
		audio = (TrackManager)GameObject.Find("Main Camera/Audio").GetComponent(typeof(TrackManager));

		// Only the quad and monster lookups are checked; throwing here ends the coroutine before
		// anything else runs.
		if(!obj) 
			throw( new System.Exception("Error: ClockBoss init error, missing quad!") );
		((Tweener)obj.GetComponent(typeof(Tweener))).MoveTo(obj.transform.position+new Vector3(0,-10,0), 1, Ease.InSin);
		
		// obj is reused for the monster, and the lines after both waits still rely on it pointing
		// there.
		obj = GameObject.Find("Clock Monster");
		if(!obj)
			throw( new System.Exception("Error: Clock monster not found!") );
		
		((ClockBoss)obj.GetComponent(typeof(ClockBoss))).OpenMouth();
		
		// The 1.2 second wait outlasts the one-second quad drop and mouth opening before the music
		// starts.
		yield return new WaitForSeconds(1.2f);

		audio.Play("Loud", 3f);
		
		player = GameObject.FindWithTag("Player");
		
		((AnimationManager2D)player.GetComponent(typeof(AnimationManager2D))).PlayAnimation("Idle");
		((PlatformerController)player.GetComponent(typeof(PlatformerController))).enabled = false;

		((Tweener)camera.GetComponent(typeof(Tweener))).axis = Axis.Z;
		((Tweener)camera.GetComponent(typeof(Tweener))).MoveTo(camera.transform.position+new Vector3(0,0,-4), 4, Ease.OutSin);
		
		((Tweener)obj.GetComponent(typeof(Tweener))).MoveTo(obj.transform.position+new Vector3(0,40,0), 6, Ease.InOutSin);
		
		// Matches the six-second rise of the monster, so the player gets control back only once it
		// has arrived.
		yield return new WaitForSeconds(6f);
		
		((PlatformerController)player.GetComponent(typeof(PlatformerController))).enabled = true;
		
		((ClockBoss)obj.GetComponent(typeof(ClockBoss))).Activate();

		obj = GameObject.Find("Clock Monster/ChronieTrigger");
		((ActivationTrigger)obj.GetComponent(typeof(ActivationTrigger))).enabled = true;

		obj = GameObject.Find("ClockMonsterSaw");
		((Wiggle)obj.GetComponent(typeof(Wiggle))).enabled = true;
	}
	
	public void Main () {
}
}
