/*
 * After introDelay seconds, starts a local-space position tween on this object's Tweener toward
 * to, along the chosen axes and with loops ping-pong legs.
 */
using System.Collections;
using System;
using UnityEngine;

[Serializable][RequireComponent(typeof(Tweener))]
public class FromToPosition : MonoBehaviour
{
		public Vector3 from;

		public Vector3 to;

		public float time;

		public Ease ease;

		public Axis axis;

		public int loops;

		public bool initImmediate;

		public float introDelay;

		public FromToPosition ()
		{
				this.time = 1f;
				this.ease = Ease.None;
				this.axis = Axis.XYZ;
				this.loops = 0;
				this.initImmediate = false;
				this.introDelay = 0f;
		}

		public IEnumerator Start ()
		{
				Tweener tweener = (Tweener)this.GetComponent (typeof(Tweener));
				// Without initImmediate, from is ignored and the tween starts wherever the object
				// is when the delay ends.
				if (this.initImmediate) {
						this.transform.localPosition = this.from;
				}
				yield return new WaitForSeconds (this.introDelay);
				// isLocal is set before MoveToLoop because the tween's start point is captured in
				// the space it selects.
				tweener.isLocal = true;
				tweener.axis = this.axis;
				tweener.MoveToLoop (this.to, this.time, this.ease, this.loops);
		}

		public void Main ()
		{
		}
}
