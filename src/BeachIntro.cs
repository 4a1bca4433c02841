/*
 * A component whose empty Start does nothing at runtime.
 */
using UnityEngine;

[System.Serializable]
public class BeachIntro : MonoBehaviour
{
	public void Start()
	{
	}
}
