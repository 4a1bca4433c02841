/*
 * Keeps a static list of registered Poppables so one button press can pop them all; CanPop refuses
 * while any of them is still popping, and DoPop calls each one in list order.
 */
using UnityEngine;

[System.Serializable]
public class PopManager {
	public static UnityScript.Lang.Array poppables = new UnityScript.Lang.Array();

	public static void ClearPoppables () {
		poppables.Clear();
	}
	
	public static bool CanPop () {
		bool canPop = true;
		
		foreach (Poppable poppable in poppables) {
			if (poppable.IsPopping()) {
				canPop = false;	
				break;
			}
		}
		
		return canPop;
	}

	public static void DoPop () {	
		foreach (Poppable poppable in poppables) {
			poppable.DoPop();	
		}		
	}

	public static void AddPoppable (Poppable poppable) {
		poppables.Push (poppable);
	}

	public static void RemovePoppable (Poppable poppable) {
		poppables.Remove (poppable);
	}
}
