/*
 * Sends OnButtonClicked, with itself as the argument, up the hierarchy when the input button is
 * pressed while the mouse is over this object's collider. When onDown is off, it sends on release
 * instead.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerButtonSimple : MonoBehaviour
{
		public string inputButton;

		private bool isOver;

		public bool onDown;

		public TriggerButtonSimple ()
		{
				this.inputButton = "Fire1";
				this.isOver = false;
				this.onDown = true;
		}

		public void Active ()
		{
				// Clears the hover flag, so a click then needs a fresh mouse enter.
				this.isOver = false;
		}

		public void OnMouseEnter ()
		{
				this.isOver = true;
		}

		public void OnMouseExit ()
		{
				this.isOver = false;
		}

		public void Update ()
		{
				if (this.onDown && Input.GetButtonDown (this.inputButton) || !this.onDown && Input.GetButtonUp (this.inputButton)) {
						if (this.isOver) {
								base.SendMessageUpwards ("OnButtonClicked", this, SendMessageOptions.DontRequireReceiver);
						}
				}
		}

		public void Main ()
		{
		}
}
