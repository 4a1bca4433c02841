/*
 * Keeps the object inside a BoxCollider's world-space bounds by clamping its world position after
 * each frame's updates. The x coordinate is always clamped. The second clamped coordinate is y, or
 * z when useZ is set, and the remaining coordinate is left free. Running in LateUpdate means
 * movement applied during Update, such as by a Tweener, is corrected before rendering.
 */
using System;
using UnityEngine;

[Serializable]
public class ClipPositionToBoxCollider : MonoBehaviour
{
		public bool useZ;

		public BoxCollider boxCollider;

		public ClipPositionToBoxCollider ()
		{
				this.useZ = false;
		}

		public void LateUpdate ()
		{
				// Uses the collider's world-space bounds. Example: center (0,0,0) and size (4,2,2)
				// on an unscaled object at the origin give x in [-2,2] and y in [-1,1].
				Bounds bounds = boxCollider.bounds;
				float min_x = bounds.min.x;
				float max_x = bounds.max.x;
				// When useZ is set, min_y and max_y hold the z bounds instead of the y bounds.
				float min_y = 0;
				float max_y = 0;
				
				if (!useZ) {
						min_y = bounds.min.y;
						max_y = bounds.max.y;
				} else {
						min_y = bounds.min.z;
						max_y = bounds.max.z;
				}
		
				// Example: x = 5 with bounds [-2, 2] snaps to 2, while an x already inside the
				// range is left untouched.
				if (this.transform.position.x < min_x) {
						Vector3 refx = this.transform.position;
						refx.x = min_x;
						this.transform.position = refx;
				} else {
						if (this.transform.position.x > max_x) {
								Vector3 refx2 = this.transform.position;
								refx2.x = max_x;
								this.transform.position = refx2;
						}
				}
		
				if (!useZ) {
						if (this.transform.position.y < min_y) {
								Vector3 refy = this.transform.position;
								refy.y = min_y;
								this.transform.position = refy;
						} else {
								if (this.transform.position.y > max_y) {
										Vector3 refy2 = this.transform.position;
										refy2.y = max_y;
										this.transform.position = refy2;
								}
						}
				} else {
			
						if (transform.position.z < min_y) {
								Vector3 refz = this.transform.position;
								refz.z = min_y;
								this.transform.position = refz;
						} else {
								if (this.transform.position.z > max_y) {
										Vector3 refz2 = this.transform.position;
										refz2.z = max_y;
										this.transform.position = refz2;
								}
						}
				}
		}

		public void Main ()
		{
		}
}
