using UnityEngine;

/// <summary>
/// An instrument whose keys each play one note clip on the AudioSource of the same object.
/// </summary>
public class SimpleInstrument : MonoBehaviour {
	public AudioClip[] notes;

	/// <summary>
	/// Called by the button of the key with the given index.
	/// </summary>
	public void PlayNote (int index) {
		gameObject.GetComponent<AudioSource> ().PlayOneShot (notes[index]);
	}
}
