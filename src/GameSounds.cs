/*
 * Turns game events into named sounds, played through a SoundPlayer at the position of the event's
 * object. Awake stores the component as a static instance so other scripts can call it directly.
 * Start listens for player, enemy and pop messages and records the background loop's volume.
 * Update then keeps the loop silent while sound is muted.
 */
using UnityEngine;

[AddComponentMenu("Sounds/Game Sound Manager")]
public class GameSounds : MonoBehaviour {
	
	public SoundPlayer player;
	public bool debugSoundTriggers = true;
	
	public AudioSource backgroundLoop;	
	float loopVolume;
	
	/// <summary>
	/// Set in Awake; it stays null until a GameSounds has woken, and a later one replaces it.
	/// </summary>
	public static GameSounds instance;
	
	public void Awake(){
		GameSounds.instance = this;
	}
	
	public void Start()
	{
		Messenger.instance.Listen("player", this);
		Messenger.instance.Listen("enemy", this);
		Messenger.instance.Listen("pop", this );
		// backgroundLoop must be assigned in the inspector, or this line and every Update fail.
		loopVolume = backgroundLoop.volume;
	}
	
	public void Update()
	{
		// Muting forces the loop to zero; unmuting brings back its volume from Start.
		backgroundLoop.volume = (( Global.instance.muteSound ) ? 0.0f : loopVolume);
	}

	public void PlaySoundGeneric( string sound, Vector3 pos) {
		player.Play( sound, pos, 1.0f );
	}

	public void _PlayerJump( MessagePlayerJump msg )
	{
		// Jump, land, hit, spawn and the two pop sounds pass 1.4 as the third argument; collect,
		// checkpoint and bonus sounds pass 1.0.
		player.Play( "playerJump", msg.player.transform.position, 1.4f );
	}

	public void _PlayerLand( MessagePlayerLand msg )
	{
		player.Play( "playerLand", msg.player.transform.position, 1.4f );
	}

	public void _PlayerHit( MessagePlayerHit msg )
	{
		player.Play( "playerHit", msg.player.transform.position, 1.4f );
	}

	public void _PlayerSpawn( MessagePlayerSpawn msg )
	{
		player.Play( "playerSpawn", msg.player.transform.position, 1.4f );
	}

	public void _PlayerCollectFruit( MessagePlayerCollectFruit msg )
	{
		player.Play( "playerCollectFruit", msg.fruit.transform.position, 1.0f );
	}
	
	public void _PopIn( MessagePopIn msg )
	{
		player.Play( "popIn", msg.popper.transform.position, 1.4f );
	}
	
	public void _PopOut( MessagePopOut msg )
	{
		player.Play( "popOut", msg.popper.transform.position, 1.4f );
	}
	
	public void _PlayerCheckpoint( MessagePlayerCheckpoint msg)
	{
		player.Play("playerCheckpoint", msg.player.transform.position, 1.0f);
	}
	
	public void _PlayerCollectTimeBonus( MessagePlayerCollectTimeBonus msg )
	{
		player.Play("playerTimeBonus", msg.bonus.transform.position, 1.0f);
	}
	
	public void Lever( Vector3 pos )
	{
		player.Play("lever", pos, 1.0f);
	}

	public void _EnemyKilled( MessageEnemyKilled msg )
	{
		Vector3 pos = msg.killableObject.transform.position;

		// Every enemy type, including unknown ones, plays crabDie.
		switch( msg.killableObject.enemyType )
		{
		case "crab":
			player.Play( "crabDie", pos, 1.0f );
			break;
		case "bat":
			player.Play( "crabDie", pos, 1.0f );
			break;
		default:
			player.Play( "crabDie", pos, 1.0f );
			break;
		}
	}

	public void RepeatingEnemySound( string e, Transform t )
	{
		Vector3 pos = t.position;

		// Any enemy type string that is not listed falls back to the crab repeat sound.
		switch( e )
		{
			case "crab":
				player.Play( "crabRepeat", pos, 1.0f );
				break;
			case "bat":
				player.Play( "batRepeat", pos, 1.0f );
				break;
			case "cronie":
				player.Play( "cronieRepeat", pos, 1.0f );
				break;
			default:
				player.Play( "crabRepeat", pos, 1.0f );
				break;
		}
	}
}
