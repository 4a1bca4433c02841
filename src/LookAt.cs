/*
 * Turns the object to face target every frame, using the transform cached in Awake.
 */
using System;
using UnityEngine;

[Serializable]
public class LookAt : MonoBehaviour
{
		public Transform target;

		private Transform transformC;

		public void Awake ()
		{
				this.transformC = this.transform;
		}

		public void Update ()
		{
				this.transformC.LookAt (this.target);
		}

		public void Main ()
		{
		}
}
