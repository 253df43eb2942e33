using UnityEngine;

/// <summary>
/// Holds the background music and the sound effects sources of the scene.
/// </summary>
public class AudioSources : MonoBehaviour {
	public static AudioSources instance;
	public AudioSource music;
	public AudioSource effects;

	void Awake () {
		instance = this;
	}

	public AudioSource MusicAudioSource () {
		return music;
	}
}
