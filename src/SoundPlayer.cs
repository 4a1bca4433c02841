using UnityEngine;

/// <summary>
/// Plays one of its clips by name at a position.
/// </summary>
[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class SoundPlayer : MonoBehaviour {
	public AudioClip[] clips;

	public void Play(string sound, Vector3 position, float volume) {
		foreach (AudioClip clip in clips) {
			if (clip && clip.name == sound) {
				transform.position = position;
				((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(clip, volume);
				return;
			}
		}
	}
}
