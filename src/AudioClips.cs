using UnityEngine;

/// <summary>
/// Holds the sound effects clips; each is played once on the effects source of AudioSources.
/// </summary>
public class AudioClips : MonoBehaviour {
	public static AudioClips instance;
	public AudioClip buttonClick;

	void Awake () {
		instance = this;
	}

	public void ButtonSFX () {
		AudioSources.instance.effects.PlayOneShot (buttonClick);
	}
}
