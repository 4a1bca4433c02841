/*
 * Lets an object be killed by up to four kinds of danger chosen in the inspector. Contact with the
 * player hands off to the PopController's death sequence, and Die removes the object.
 */
using UnityEngine;

[System.Serializable]
public class Killable : MonoBehaviour
{
	public bool scoreKill = true;
	public string enemyType = string.Empty;
	public string record = string.Empty;
	public int points = 0;
	public Danger canBeKilledBy1 = Danger.EnvironmentalDanger;
	public Danger canBeKilledBy2 = Danger.None;
	public Danger canBeKilledBy3 = Danger.None;
	public Danger canBeKilledBy4 = Danger.None;
	private int totalWaysToDie = 4;
	private Danger[] canBeKilledBy;
	
	public Killable (){
		canBeKilledBy = new Danger[totalWaysToDie];
	}
	
	/// <summary>
	/// The four inspector fields are copied into the array here rather than in the constructor, so
	/// the inspector values are the ones used; until Start runs, the array holds default enum
	/// values.
	/// </summary>
	public void  Start (){
		canBeKilledBy[0] = canBeKilledBy1;
		canBeKilledBy[1] = canBeKilledBy2;
		canBeKilledBy[2] = canBeKilledBy3;
		canBeKilledBy[3] = canBeKilledBy4;
	}
	
	public void  OnTriggerEnter ( Collider other  ){
		if (other.tag == "Player" && CanBeKilledBy (Danger.Player)) {			
			PopController popController = (PopController)GetComponent (typeof(PopController));
			if (popController) popController.StartCoroutine (popController.DoDeath (Danger.Player, gameObject, other.gameObject));
		}		
	}
	
	public bool  CanBeKilledBy ( Danger danger  ){
		if (danger == Danger.Any) return true;

		for (int i = 0; i < canBeKilledBy.Length; i++) {
			// A slot set to Any matches every danger; otherwise the slot must equal the asked
			// danger exactly, e.g. slots {EnvironmentalDanger, Player, None, None} accept Player
			// but reject FallOut.
			if (canBeKilledBy[i] != Danger.Any && danger != canBeKilledBy[i]) continue;
			return true;
		}
		
		return false;
	}
	
	public void  Die (){
		Destroy (gameObject);
	}
}
