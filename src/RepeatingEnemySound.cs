/*
 * Asks GameSounds to play this enemy's repeating noise every duration seconds, starting after
 * delay seconds, and uses the enemyType string to choose the sound.
 */
using UnityEngine;

// Complements Group => Sounds => Enemy Repeating Noise

public class RepeatingEnemySound : MonoBehaviour {
	
	public float duration = 1.0f;
	public float delay = 1.0f;
	
	public string enemyType;

	Transform thisEnemy;
	
	public void Start(){
		
		thisEnemy = transform;
		
		InvokeRepeating("MakeNoise",delay,duration);
		
		Messenger.instance.Listen("enemy", this);
		
	}
	
	public void MakeNoise()
	{
		GameSounds.instance.RepeatingEnemySound( enemyType, thisEnemy );
	}

	public void _EnemyKilled( MessageEnemyKilled msg )
	{
	}
}
