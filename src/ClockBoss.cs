/*
 * Drives the clock boss's mouth and gear panels through Tweener components found by scene path in
 * Start. Once Activate sets started, Update toggles the mouth every three seconds. The mouth opens
 * over one second and closes over half a second, each piece moving 1.25 units. FireGears is a
 * coroutine that raises both panels, spawns a gear below each after half a second, then lowers
 * them again.
 */
using UnityEngine;
using System.Collections;

// Clock boss: opens and closes its mouth once started and fires gears from its panels
[System.Serializable]
public class ClockBoss : MonoBehaviour {

	
	private	Tweener mouthPiece1;
	private	Tweener mouthPiece2;
	private	Tweener gearPanel1;
	private	Tweener gearPanel2;
	public Transform gearTemplate;
	
	bool mouthOpen = true;
	float mouthTimeStamp = 0;
	bool started = false;

	public void Start () {
		GameObject tempObj=null;

		// Start depends on these four children existing under "Clock Monster" with exactly these
		// names.
		tempObj = GameObject.Find("Clock Monster/Mouthpiece1");
		mouthPiece1 = (Tweener)tempObj.GetComponent(typeof(Tweener));

		tempObj = GameObject.Find("Clock Monster/Mouthpiece2");
		mouthPiece2 = (Tweener)tempObj.GetComponent(typeof(Tweener));

		tempObj = GameObject.Find("Clock Monster/GearPanel1");
		gearPanel1 = (Tweener)tempObj.GetComponent(typeof(Tweener));

		tempObj = GameObject.Find("Clock Monster/GearPanel2");
		gearPanel2 = (Tweener)tempObj.GetComponent(typeof(Tweener));

		// mouthOpen starts true so that it matches the closed state once this first close has run.
		CloseMouth();
	}
	
	public void Update () {
		//wait until started
		if(!started) return;

		// Counts three seconds from the last toggle; since mouthTimeStamp starts at 0, the first
		// toggle comes as soon as Time.time passes 3, which is at once if the boss starts later.
		if(Time.time > mouthTimeStamp+3)
		{
			mouthTimeStamp = Time.time;
			if(mouthOpen)
				CloseMouth();
			else
				OpenMouth();
		}
	}
	
	public void Activate () {
		if(started) return;
		started = true;
	}
	
	public void OpenMouth () {
		
		// Targets are relative to the current position, so opening and closing must alternate for
		// the pieces to come back to where they started.
		mouthPiece1.MoveTo(mouthPiece1.transform.position+new Vector3(0, 1.25f, 0), 1, Ease.None);
		mouthPiece2.MoveTo(mouthPiece2.transform.position+new Vector3(0, -1.25f, 0), 1, Ease.None);

		mouthOpen = true;
	}
	
	public void CloseMouth () {
		
		mouthPiece1.MoveTo(mouthPiece1.transform.position+new Vector3(0, -1.25f, 0), 0.5f, Ease.None);
		mouthPiece2.MoveTo(mouthPiece2.transform.position+new Vector3(0, 1.25f, 0), 0.5f, Ease.None);

		mouthOpen = false;
	}
	
	public IEnumerator FireGears () {
		Vector3 posCache;



		gearPanel1.MoveTo(gearPanel1.transform.position+new Vector3(0, 1f, 0), 0.5f, Ease.None);
		gearPanel2.MoveTo(gearPanel2.transform.position+new Vector3(0, 1f, 0), 0.5f, Ease.None);
		yield return new WaitForSeconds(0.5f);
		
		// actual spawning:
		posCache = gearPanel1.transform.position+new Vector3(0, -1, 0);
		// z is pinned at 0.001 so every spawned gear sits at the same depth whatever the panel's
		// own z.
		posCache.z = 0.001f;
		Object.Instantiate(gearTemplate, posCache, transform.rotation);

		posCache = gearPanel2.transform.position+new Vector3(0, -1, 0);
		posCache.z = 0.001f;
		Object.Instantiate(gearTemplate, posCache, transform.rotation);

		yield return new WaitForSeconds(0.5f);

		gearPanel1.MoveTo(gearPanel1.transform.position+new Vector3(0, -1, 0), 0.5f, Ease.None);
		gearPanel2.MoveTo(gearPanel2.transform.position+new Vector3(0, -1, 0), 0.5f, Ease.None);
	}

	public void Main () {

}
}
