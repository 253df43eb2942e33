/*
 * Rebuilds the scene from empty with the objects that the menu, the example and the tests look up
 * by name. Components register their static instances while being added, because AddComponent
 * sends Awake at once, so AudioSources.instance and AudioClips.instance are set before Build
 * returns. Build has to run before the first RunFrame, since each behaviour's Start runs on its
 * first frame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the objects of the menu scene as the menu expects them, and the xylophone.
/// </summary>
public static class MenuScene {
	public static void Build () {
		// Clearing first means GameObject.Find returns this build's objects and not an older one
		// of the same name, which matters when each test builds the scene again.
		GameObject.scene.Clear ();
		var audio = new GameObject ("Audio");
		var sources = audio.AddComponent<AudioSources> ();
		sources.music = audio.AddComponent<AudioSource> ();
		sources.music.Play ();
		sources.effects = audio.AddComponent<AudioSource> ();
		audio.AddComponent<AudioClips> ().buttonClick = new AudioClip { name = "click" };
		new GameObject ("Next").transform.position = new Vector3 (1000, 50, 0);
		new GameObject ("MusicButton").transform.position = new Vector3 (900, 700, 0);
		new GameObject ("loading").AddComponent<Image> ();
		new GameObject ("menu").AddComponent<menu> ().ScrollContent = new GameObject ("ScrollContent").transform;
		var keys = new GameObject ("Xylophone");
		keys.AddComponent<AudioSource> ();
		// Key index 0 to 7 maps to C through C2, so key 1 plays D.
		keys.AddComponent<xylophone> ().notes = Array.ConvertAll ("C D E F G A B C2".Split (' '), note => new AudioClip { name = note });
	}
}
