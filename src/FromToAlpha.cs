/*
 * After introDelay seconds, starts a fade of the material alpha on this object's Tweener toward
 * the to value, then ping-pongs as many times as loops says. The fade starts from the current
 * alpha, or from the from value when initImmediate applies it before the delay.
 */
using System.Collections;
using System;
using UnityEngine;

[Serializable][RequireComponent(typeof(Tweener))]
public class FromToAlpha : MonoBehaviour
{
		public float from;

		public float to;

		public float useTime;

		public Ease ease;

		public int loops;

		public bool initImmediate;

		public float introDelay;

		public FromToAlpha ()
		{
				this.from = 0f;
				this.to = 1f;
				this.useTime = 1f;
				this.ease = Ease.InOutSin;
				this.loops = 0;
				this.initImmediate = false;
				this.introDelay = 0f;
		}

		public IEnumerator Start ()
		{
				Tweener tweener = (Tweener)this.GetComponent (typeof(Tweener));
				if (this.initImmediate) {
						Color color = this.renderer.material.color;
						color.a = this.from;
						this.renderer.material.color = color;
				}
				// Syncing the interpolator to the material makes the fade start from the alpha
				// actually shown rather than a stale value.
				tweener.alpha.vv = this.renderer.material.color.a;
				yield return new WaitForSeconds (this.introDelay);
				tweener.alpha.MoveToLoop (this.to, this.useTime, this.ease, this.loops);
		}

		public void Main ()
		{
		}
}
