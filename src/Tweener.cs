/*
 * Runs three independent animations for one object from Update: the alpha interpolator applied to
 * the material, a world-space rotation slerp, and a position tween in world or local space limited
 * to the axes in axis. Each Rotate or Move call only records start, target, duration, ease and
 * loop count. Update then advances progress by deltaTime / duration, clamps it at 1 and applies
 * the eased value. On completion it ping-pongs for any remaining loops or stops. Only the position
 * tween uses speedMultiplier, and only its non-looping finish sends OnTweenerStop to this object.
 */
using System;
using UnityEngine;

[Serializable]
public class Tweener : MonoBehaviour
{
		/// <summary>
		/// Rotation progress from 0 to 1, advanced in Update by deltaTime / qt.
		/// </summary>
		private float qp;

		/// <summary>
		/// Rotation duration in seconds. A value above 0 means a rotation is running, so RotateStop
		/// only has to zero it.
		/// </summary>
		private float qt;

		private Quaternion q1;

		private Quaternion q2;

		private Ease qe;

		/// <summary>
		/// Loops left: above 0 counts extra ping-pong legs, -1 repeats forever, and 0 ends at q2.
		/// </summary>
		private int ql;

		/// <summary>
		/// vp through vl mirror the rotation fields for the position tween, with v1 and v2 held in
		/// the space that isLocal selects.
		/// </summary>
		private float vp;

		private float vt;

		private Vector3 v1;

		private Vector3 v2;

		private Ease ve;

		private int vl;

		public Axis axis;

		/// <summary>
		/// Read by every Update, so set it before starting a move, because the start point is
		/// captured in the space it selects.
		/// </summary>
		public bool isLocal;

		/// <summary>
		/// Scales only position progress, so a value of 2 makes a 2 s move finish in 1 s.
		/// </summary>
		private float speedMultiplier;

		public FloatInterpolator alpha;

		/// <summary>
		/// Cached in Awake, so the methods that read it need Awake to have run first.
		/// </summary>
		private Transform transformC;

		public Tweener ()
		{
				this.qp = 0f;
				this.qt = 0f;
				this.qe = Ease.None;
				this.ql = 0;
				this.vp = 0f;
				this.vt = 0f;
				this.ve = Ease.None;
				this.vl = 0;
				this.axis = Axis.XYZ;
				this.isLocal = false;
				this.speedMultiplier = 1f;
		}

		public void Awake ()
		{
				this.transformC = this.transform;
		}

		public void SetSpeedMultiplier (float speedMult)
		{
				this.speedMultiplier = speedMult;
		}

		public void RotateTo (Quaternion useRotation, float useTime, Ease ease)
		{
				// Starts from the current world rotation, so calling this mid-rotation continues
				// from wherever the object is.
				this.q1 = this.transformC.rotation;
				this.q2 = useRotation;
				this.qp = 0f;
				this.qt = useTime;
				this.qe = ease;
				this.ql = 0;
		}

		public void RotateToLoop (Quaternion useRotation, float useTime, Ease ease, int loops)
		{
				this.q1 = this.transformC.rotation;
				this.q2 = useRotation;
				this.qp = 0f;
				this.qt = useTime;
				this.qe = ease;
				this.ql = loops;
		}

		public bool IsRotating ()
		{
				return this.qt > 0f;
		}

		public bool IsMoving ()
		{
				return this.vt > 0f;
		}

		public void MoveFromTo (Vector3 fromPosition, Vector3 usePosition, float useTime, Ease ease)
		{
				// Snaps the object to fromPosition immediately, in the space that isLocal selects.
				this.v1 = fromPosition;
				if (this.isLocal) {
						this.transformC.localPosition = fromPosition;
				} else {
						this.transformC.position = fromPosition;
				}
				this.v2 = usePosition;
				this.vp = 0f;
				this.vt = useTime;
				this.ve = ease;
				this.vl = 0;
		}

		public void MoveTo (Vector3 usePosition, float useTime, Ease ease = Ease.None)
		{
				if (this.isLocal) {
						this.v1 = this.transformC.localPosition;
				} else {
						this.v1 = this.transformC.position;
				}
				this.v2 = usePosition;
				this.vp = 0f;
				this.vt = useTime;
				this.ve = ease;
				this.vl = 0;
		}

		public float MoveToBySpeed (Vector3 usePosition, float useSpeed, Ease ease = Ease.None)
		{
				if (this.isLocal) {
						this.v1 = this.transform.localPosition;
				} else {
						this.v1 = this.transform.position;
				}
				this.v2 = usePosition;
				this.vp = 0f;
				Vector3 vector = this.v2 - this.v1;
				// Duration is distance over speed, so 10 units at speed 5 gives 2 s, which is also
				// returned. A zero distance gives 0, so nothing moves.
				this.vt = vector.magnitude / useSpeed;
				this.ve = ease;
				this.vl = 0;
				return this.vt;
		}

		public void MoveStop ()
		{
				// Leaves the object where it is and sends no OnTweenerStop.
				this.vt = 0f;
		}

		public void RotateStop ()
		{
				this.qt = 0f;
		}

		public void MoveToLoop (Vector3 usePosition, float useTime, Ease ease, int loops)
		{
				if (this.isLocal) {
						this.v1 = this.transformC.localPosition;
				} else {
						this.v1 = this.transformC.position;
				}
				this.v2 = usePosition;
				this.vp = 0f;
				this.vt = useTime;
				this.ve = ease;
				this.vl = loops;
		}

		public void Update ()
		{
				// Sampling IsMoving before the step lets the finishing frame still write the final
				// alpha.
				bool wasMoving = this.alpha.IsMoving ();
				this.alpha.Update ();
				if (wasMoving || this.alpha.IsMoving ()) {
						Color value = this.renderer.material.color;
						value.a = this.alpha.GetValue ();
						this.renderer.material.color = value;
				}
				if (this.qt > 0f) {
						this.qp += Time.deltaTime * (1f / this.qt);
						if (this.qp > 1f) {
								this.qp = 1f;
						}
						// Rotation is always world-space, whatever isLocal says.
						this.transformC.rotation = Quaternion.Slerp (this.q1, this.q2, Interpolation.Lerp (this.qp, this.qe));
						if (this.qp >= 1f) {
								if (this.ql > 0) {
										this.ql--;
										// Restarting from the current rotation back toward q1
										// reverses direction, so loops = 1 gives two legs.
										this.RotateToLoop (this.q1, this.qt, this.qe, this.ql);
								} else {
										if (this.ql == -1) {
												this.RotateToLoop (this.q1, this.qt, this.qe, this.ql);
										} else {
												this.qp = 0f;
												this.qt = 0f;
										}
								}
						}
				}
				if (this.vt > 0f) {
						this.vp += this.speedMultiplier * Time.deltaTime * (1f / this.vt);
						// Clamping keeps the eased weight at its end value on a long frame instead
						// of running past it.
						if (this.vp > 1f) {
								this.vp = 1f;
						}
						// Each axis case recomputes only its listed components and keeps the
						// others from the transform's current position, so other code can move
						// those freely.
						if (!this.isLocal) {
								switch (this.axis) {
								case Axis.XYZ:
										// Example: v1 (0,0,0), v2 (10,0,0), linear ease and
										// progress 0.3 put the object at (3,0,0).
										this.transformC.position = Vector3.Lerp (this.v1, this.v2, Interpolation.Lerp (this.vp, this.ve));
										break;
								case Axis.XY:
										float currentXx = this.v1.x + (this.v2.x - this.v1.x) * Interpolation.Lerp (this.vp, this.ve);
										Vector3 refx = this.transformC.position;
										refx.x = currentXx;
										this.transformC.position = refx;
										float currentYx = this.v1.y + (this.v2.y - this.v1.y) * Interpolation.Lerp (this.vp, this.ve);
										Vector3 refy = this.transformC.position;
										refy.y = currentYx;
										this.transformC.position = refy;
										break;
								case Axis.YZ:
										float currentYx2 = this.v1.y + (this.v2.y - this.v1.y) * Interpolation.Lerp (this.vp, this.ve);
										Vector3 refy2 = this.transformC.position;
										refy2.y = currentYx2;
										this.transformC.position = refy2;
										float currentZx = this.v1.z + (this.v2.z - this.v1.z) * Interpolation.Lerp (this.vp, this.ve);
										Vector3 refz = this.transformC.position;
										refz.z = currentZx;
										this.transformC.position = refz;
										break;
								case Axis.Z:
										float currentZx2 = this.v1.z + (this.v2.z - this.v1.z) * Interpolation.Lerp (this.vp, this.ve);
										Vector3 refz2 = this.transformC.position;
										refz2.z = currentZx2;
										this.transformC.position = refz2;
										break;
								case Axis.Y:
										float currentYx3 = this.v1.y + (this.v2.y - this.v1.y) * Interpolation.Lerp (this.vp, this.ve);
										Vector3 refy3 = this.transformC.position;
										refy3.y = currentYx3;
										this.transformC.position = refy3;
										break;
								case Axis.X:
										float currentXx2 = this.v1.x + (this.v2.x - this.v1.x) * Interpolation.Lerp (this.vp, this.ve);
										Vector3 refx2 = this.transformC.position;
										refx2.x = currentXx2;
										this.transformC.position = refx2;
										break;
								}
						} else {
								switch (this.axis) {
								case Axis.XYZ:
										this.transformC.localPosition = Vector3.Lerp (this.v1, this.v2, Interpolation.Lerp (this.vp, this.ve));
										break;
								case Axis.XY:
										float currentXx3 = this.v1.x + (this.v2.x - this.v1.x) * Interpolation.Lerp (this.vp, this.ve);
										Vector3 refx3 = this.transformC.localPosition;
										refx3.x = currentXx3;
										this.transformC.localPosition = refx3;
										float currentYx4 = this.v1.y + (this.v2.y - this.v1.y) * Interpolation.Lerp (this.vp, this.ve);
										Vector3 refy4 = this.transformC.localPosition;
										refy4.y = currentYx4;
										this.transformC.localPosition = refy4;
										break;
								case Axis.YZ:
										float currentYx5 = this.v1.y + (this.v2.y - this.v1.y) * Interpolation.Lerp (this.vp, this.ve);
										Vector3 refy5 = this.transformC.localPosition;
										refy5.y = currentYx5;
										this.transformC.localPosition = refy5;
										float currentZx3 = this.v1.z + (this.v2.z - this.v1.z) * Interpolation.Lerp (this.vp, this.ve);
										Vector3 refz3 = this.transformC.localPosition;
										refz3.z = currentZx3;
										this.transformC.localPosition = refz3;
										break;
								case Axis.Z:
										float currentZx4 = this.v1.z + (this.v2.z - this.v1.z) * Interpolation.Lerp (this.vp, this.ve);
										Vector3 refz4 = this.transformC.localPosition;
										refz4.z = currentZx4;
										this.transformC.localPosition = refz4;
										break;
								case Axis.Y:
										float currentYx6 = this.v1.y + (this.v2.y - this.v1.y) * Interpolation.Lerp (this.vp, this.ve);
										Vector3 refy6 = this.transformC.localPosition;
										refy6.y = currentYx6;
										this.transformC.localPosition = refy6;
										break;
								case Axis.X:
										float currentXx4 = this.v1.x + (this.v2.x - this.v1.x) * Interpolation.Lerp (this.vp, this.ve);
										Vector3 refx4 = this.transformC.localPosition;
										refx4.x = currentXx4;
										this.transformC.localPosition = refx4;
										break;
								}
						}
						// Same loop rule as rotation: the v1 passed here becomes the new target,
						// while MoveToLoop recaptures the current position as the start.
						if (this.vp >= 1f) {
								if (this.vl > 0) {
										this.vl--;
										this.MoveToLoop (this.v1, this.vt, this.ve, this.vl);
								} else {
										if (this.vl == -1) {
												this.MoveToLoop (this.v1, this.vt, this.ve, this.vl);
										} else {
												this.vp = 0f;
												this.vt = 0f;
												this.SendMessage ("OnTweenerStop", null, SendMessageOptions.DontRequireReceiver);
										}
								}
						}
				}
		}

		public void Main ()
		{
		}
}
