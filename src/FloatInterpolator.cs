/*
 * Tweens a single float over time with an easing curve, and its owner must call Update once per
 * frame, as Tweener does for alpha and TweenerCamera for field of view. The Move methods only
 * record start, target, duration, ease and loop count. Update then advances progress by deltaTime
 * / duration and writes the eased value into vv. At the end it either ping-pongs back or stops.
 */
using System;
using UnityEngine;

[Serializable]
public class FloatInterpolator
{
		public float vv;

		private float vp;

		private float vt;

		private float v1;

		private float v2;

		private Ease ve;

		/// <summary>
		/// Extra legs still to run: -1 repeats forever and 0 stops at the target.
		/// </summary>
		private int vl;

		public FloatInterpolator ()
		{
				this.vv = 0f;
				this.vp = 0f;
				this.vt = 0f;
				this.ve = Ease.None;
				this.vl = 0;
		}

		public void SetValue (float v)
		{
				this.vv = v;
		}

		public float GetValue ()
		{
				return this.vv;
		}

		public void MoveTo (float useValue, float useTime, Ease ease = Ease.None)
		{
				this.v1 = this.vv;
				this.v2 = useValue;
				this.vp = 0f;
				this.vt = useTime;
				this.ve = ease;
				this.vl = 0;
		}

		public void MoveFromTo (float startValue, float useValue, float useTime, Ease ease = Ease.None)
		{
				this.vv = startValue;
				this.v1 = startValue;
				this.v2 = useValue;
				this.vp = 0f;
				this.vt = useTime;
				this.ve = ease;
				this.vl = 0;
		}

		public void MoveStop ()
		{
				this.vt = 0f;
		}

		public void MoveToLoop (float useValue, float useTime, Ease ease, int loops)
		{
				this.v1 = this.vv;
				this.v2 = useValue;
				this.vp = 0f;
				this.vt = useTime;
				this.ve = ease;
				this.vl = loops;
		}

		public bool IsMoving ()
		{
				return this.vt > 0f;
		}

		public void Update ()
		{
				if (this.vt > 0f) {
						// Example: a 2 s duration at 0.5 s per frame adds 0.25 per frame and
						// finishes on the fourth frame.
						this.vp += Time.deltaTime * (1f / this.vt);
						if (this.vp > 1f) {
								this.vp = 1f;
						}
						this.vv = (this.v2 - this.v1) * Interpolation.Lerp (this.vp, this.ve) + this.v1;
						if (this.vp >= 1f) {
								if (this.vl > 0) {
										this.vl--;
										// Restarting from the current value back toward v1
										// reverses direction, so loops = 2 gives three legs in
										// all.
										this.MoveToLoop (this.v1, this.vt, this.ve, this.vl);
								} else {
										if (this.vl == -1) {
												this.MoveToLoop (this.v1, this.vt, this.ve, this.vl);
										} else {
												this.vp = 0f;
												this.vt = 0f;
										}
								}
						}
				}
		}

		public void Main ()
		{
		}
}
