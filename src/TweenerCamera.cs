/*
 * Drives the camera's field of view from fov, seeded with the current value in Awake and written
 * on every moving frame, including the one where the tween ends.
 */
using System;
using UnityEngine;

[Serializable]
public class TweenerCamera : MonoBehaviour
{
		public FloatInterpolator fov;

		public void Awake ()
		{
				this.fov.SetValue (this.camera.fieldOfView);
		}

		public void Update ()
		{
				bool wasMoving = this.fov.IsMoving ();
				this.fov.Update ();
				if (wasMoving || this.fov.IsMoving ()) {
						this.camera.fieldOfView = this.fov.GetValue ();
				}
		}

		public void Main ()
		{
		}
}
