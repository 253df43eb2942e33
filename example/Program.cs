/*
 * The CHANNEL environment variable feeds the Android bridge, whose Call<T> returns it as the
 * channel. Any other button word is a public method name, looked up first on menu and then on the
 * xylophone. After all presses, the layout, the loading image and the music state are printed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// Plays the engine's part: builds the scene, runs the menu's first frame, then presses each button
// named in the arguments and runs 3 s of frames after each.
AndroidJavaObject.channel = Environment.GetEnvironmentVariable ("CHANNEL");
var buttons = args;
// A first argument that starts with a digit is a size, not a button. For example, "1280x800" sets
// width 1280 and height 800, and the remaining arguments are the buttons.
if (args.Length > 0 && char.IsDigit (args[0][0])) {
	var size = args[0].Split ('x');
	Screen.width = int.Parse (size[0]);
	Screen.height = int.Parse (size[1]);
	buttons = args[1..];
}
MenuScene.Build ();
var mainMenu = GameObject.Find ("menu").GetComponent<menu> ();
var music = AudioSources.instance.MusicAudioSource ();
// A zero-length first frame runs every behaviour's Start without advancing any wait.
GameObject.RunFrame (0);
foreach (var button in buttons) {
	var words = button.Split (' ');
	if (words[0] == "Escape") {
		Input.held = KeyCode.Escape;
		// The key is held for exactly one frame and then released.
		GameObject.RunFrame (0);
		Input.held = KeyCode.None;
	} else if (words[0] == "Mute")
		music.mute = true;
	else {
		// A name that menu defines goes to the menu. For example, "PlayNote 1" falls through to
		// the xylophone.
		MonoBehaviour target = typeof (menu).GetMethod (words[0]) != null ? mainMenu : GameObject.Find ("Xylophone").GetComponent<xylophone> ();
		// A second word is parsed as the method's single int argument, as in "ChoseNextScene 5".
		target.GetType ().GetMethod (words[0]).Invoke (target, words.Length > 1 ? new object[] { int.Parse (words[1]) } : null);
	}
	// Thirty frames of 0.1 s add up to 3 s, longer than the 2 s wait the tests use for their
	// longest scene load.
	for (var frame = 0; frame < 30; frame++)
		GameObject.RunFrame (0.1f);
}
Console.WriteLine ("Next x: " + GameObject.Find ("Next").transform.position.x);
Console.WriteLine ("ScrollContent x: " + mainMenu.ScrollContent.position.x);
Console.WriteLine ("loading on: " + GameObject.Find ("loading").GetComponent<Image> ().enabled);
Console.WriteLine ("music playing: " + music.isPlaying);
