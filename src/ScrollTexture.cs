/*
 * Sets the main texture offset from elapsed time each frame, so after 4 s at speed 0.5 the default
 * offset becomes (2, 0).
 */
using System;
using UnityEngine;

[Serializable]
public class ScrollTexture : MonoBehaviour
{
		public float scrollSpeed;

		public Vector2 offset;

		public ScrollTexture ()
		{
				this.scrollSpeed = 0.5f;
				this.offset = new Vector2 (1f, 0f);
		}

		public void Update ()
		{
				this.renderer.material.mainTextureOffset = this.offset * (Time.time * this.scrollSpeed);
		}

		public void Main ()
		{
		}
}
