using System;
using UnityEngine;

/// <summary>
/// Logs every held KeyCode from 330 to 349 inclusive.
/// </summary>
[Serializable]
public class InputTest : MonoBehaviour
{
		public void Update ()
		{
				// Twenty codes are checked. A held key logs once per frame.
				for (int i = 330; i <= 349; i = checked(i + 1)) {
						if (Input.GetKey ((KeyCode)i)) {
								KeyCode keyCode = (KeyCode)i;
								Debug.Log (Boo.Lang.Runtime.RuntimeServices.op_Addition (Boo.Lang.Runtime.RuntimeServices.op_Addition (Boo.Lang.Runtime.RuntimeServices.op_Addition ("key: ", keyCode), " state: "), Input.GetKey ((KeyCode)i)));
						}
				}
		}

		public void Main ()
		{
		}
}
