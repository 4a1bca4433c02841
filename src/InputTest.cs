/*
 * Logs each key code in the integer range 330 to 349 that is held down, once per frame while it is
 * held.
 */
using System;
using UnityEngine;

[Serializable]
public class InputTest : MonoBehaviour
{
		public void Update ()
		{
				for (int i = 330; i <= 349; i++) {
						if (Input.GetKey ((KeyCode)i)) {
								KeyCode keyCode = (KeyCode)i;
								Debug.Log ("key: " + keyCode + " state: " + Input.GetKey ((KeyCode)i));
						}
				}
		}

		public void Main ()
		{
		}
}
