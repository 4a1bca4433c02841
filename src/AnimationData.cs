/*
 * Serializable data record whose constructor defaults to four cells at 10 fps from row 0, column
 * 0, with an empty frameTimings array.
 */
using System;
using UnityEngine;

[Serializable]
public class AnimationData
{
		public string animName;

		public int rowNumber;

		public int colNumber;

		public int totalCells;

		public int fps;

		[HideInInspector]public Vector2 offset;

		public float[] frameTimings;

		public AnimationData ()
		{
				this.animName = "Animation";
				this.rowNumber = 0;
				this.colNumber = 0;
				this.totalCells = 4;
				this.fps = 10;
				this.frameTimings = new float[0];
		}
}
