/*
 * Keeps up to spawns.Length live copies of thingToSpawn, creating at most one per spawnTime
 * seconds in the first empty slot. Each copy gets a SpawnTracker holding this spawner and its slot
 * index. SpawnDied frees that slot and restarts the timer if spawning had paused because every
 * slot was full. Activate and Deactivate toggle on, and Activate also restarts the timer.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Spawner : MonoBehaviour
{
	
	public Transform thingToSpawn;
	public float spawnTime = 5f;
	
	public bool on = true;
	
	/// <summary>
	/// -1 means unlimited; positive values count down once per spawn, and 0 stops spawning.
	/// </summary>
	public int totalSpawns = -1;
	
	public Transform[] spawns = new Transform[1];
	
	public int timesToScoreEnemies = 1;
	
	public string soundToPlay;
	
	/// <summary>
	/// Stored as whole seconds. A spawn at 7.9s records 7, so with spawnTime 5 the next spawn can
	/// come just after 12s.
	/// </summary>
	private int lastSpawnTime = 0;
	private bool spawning = true;
	
	private int currSpawns = 0;
	
	[HideInInspector]
	public int timesEnemiesScored = 0;
	
	private bool didWarning = false;
	
	
	public void Update() 
	{
		if ( !on )
			return;
		
		if ( spawning && totalSpawns != 0 )
			if ( Time.time > lastSpawnTime + spawnTime )
				DoSpawn();
	}
	
	public void Activate()
	{
		on = true;
		lastSpawnTime = (int)Time.time;
	}
	public void Deactivate()
	{
		on = false;
	}
	
	public void DoSpawn() 
	{
		if ( !thingToSpawn )
		{
			if (!didWarning)
			{
				Debug.Log( "Warning: Spawner requires non-null thingToSpawn! @ " + name  );
				didWarning = true;
			}
		}
		else
		{
			lastSpawnTime = (int)Time.time;
			
			bool didSpawn = false;
			// Only the first empty slot is filled. A destroyed spawned object also tests false
			// through Unity's object bool conversion, so its slot is reused.
			for ( int i = 0; ( i < spawns.Length ) && !didSpawn; ++i )
			{
				if ( ! spawns[i] )
				{
					spawns[i] = (Transform)Instantiate( thingToSpawn, transform.position, transform.rotation );
					SpawnTracker tracker = (SpawnTracker)spawns[i].gameObject.AddComponent( typeof(SpawnTracker) );
					tracker.spawner = (Spawner)gameObject.GetComponent(typeof(Spawner));
					tracker.index = i;
					
					if ( soundToPlay != string.Empty )
						GameSounds.instance.PlaySoundGeneric( soundToPlay, transform.position );
					
					didSpawn = true;
					
					if ( totalSpawns > 0 )	--totalSpawns;
					++currSpawns;
					
					// When every slot is filled, spawning pauses until SpawnDied frees one.
					if ( currSpawns == spawns.Length )
						spawning = false;
				}
			}
		}
	}
	
	public void SpawnDied( int index )
	{
		--currSpawns;
		spawns[index] = null;
		
		if ( !spawning )
		{
			lastSpawnTime = (int)Time.time;
			spawning = true;
		}
	}
	
	
	public void OnDrawGizmos()
	{
		Gizmos.DrawIcon( transform.position, "Enemy Spawn.tiff" );
	}
}
