/*
 * Each test gets a new instance, so the constructor redirects standard output into a buffer,
 * resets the menu's static state and the shared config, and builds the scene again. Tests drive
 * time with RunFrame and then assert on the log lines written by the analytics, ads, scene and
 * Android calls.
 */
using System;
using System.IO;
using System.Reflection;
using JigsawPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One class, as menu keeps static state: each test builds the menu scene anew and reads the log.
/// </summary>
public class MenuTests {
	/// <summary>
	/// WriteLine ends lines with the writer's NewLine, so the "\n" joins in the assertions match on
	/// every platform.
	/// </summary>
	readonly StringWriter log = new StringWriter { NewLine = "\n" };
	readonly AudioSource music;
	readonly Image loading;
	readonly menu mainMenu;

	public MenuTests () {
		Console.SetOut (log);
		// The static flag would otherwise carry over from an earlier test, and analytics would not
		// be expected to start again.
		typeof (menu).GetField ("started", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, false);
		Config.sharedConfig = null;
		AndroidJavaObject.channel = "store";
		MenuScene.Build ();
		music = AudioSources.instance.music;
		loading = GameObject.Find ("loading").GetComponent<Image> ();
		mainMenu = GameObject.Find ("menu").GetComponent<menu> ();
	}

	string Log => log.ToString ();

	/// <summary>
	/// Runs the menu's first frame, then presses the button.
	/// </summary>
	void Press (string button, params object[] args) {
		// A zero-length frame runs Start before the press without advancing any wait.
		GameObject.RunFrame (0);
		typeof (menu).GetMethod (button).Invoke (mainMenu, args);
	}

	[Theory]
	[InlineData (1280, 800, 900)]
	[InlineData (1920, 1080, 1000)]
	public void StartBeginsAnalyticsOnceHidesLoadingShowsBannerAndPlacesNext (int width, int height, float nextX) {
		Screen.width = width;
		Screen.height = height;
		GameObject.RunFrame (0);
		// A second menu gets its own Start on the next frame, and the single analytics line shows
		// the start happens once across both menus.
		new GameObject ("menu").AddComponent<menu> ();
		GameObject.RunFrame (0);
		Assert.Single (Log.Split ('\n'), line => line == "Umeng.StartWithAppKeyAndChannelId(YOUR_UMENG_APP_KEY, store)");
		Assert.False (loading.enabled);
		Assert.Contains ("AdsInit.InitBanner()", Log);
		// At 1920x1080 Next keeps its built x of 1000; at 1280x800 it is expected at 900.
		Assert.Equal (nextX, GameObject.Find ("Next").transform.position.x);
	}

	[Fact]
	public void BackKeyQuitsOnceWhileHeld () {
		Input.held = KeyCode.Escape;
		// Two frames with the key held must still produce just one Quit.
		GameObject.RunFrame (0);
		GameObject.RunFrame (0);
		Input.held = KeyCode.None;
		Assert.Single (Log.Split ('\n'), line => line == "Application.Quit()");
	}

	[Theory]
	[InlineData ("ShowPaint", "SelectAlbum", 0.4f)]
	[InlineData ("ShowEasypaint", "DrawingAndColoring Extra/Scenes/FreeDraw", 2f)]
	[InlineData ("ShowDraw", "DrawingAndColoring Extra/Scenes/SelectGame", 2f)]
	public void DrawingButtonsLoadTheirSceneAfterTheWait (string button, string scene, float wait) {
		Press (button);
		// This stops 0.1 s short of the wait. For ShowPaint, 0.3 s leaves 0.1 s of its 0.4 s, and
		// the next 0.2 s frame takes it to -0.1, which resumes the routine and loads the scene.
		GameObject.RunFrame (wait - 0.1f);
		Assert.Equal (wait == 2f, loading.enabled);
		Assert.DoesNotContain ("LoadScene", Log);
		GameObject.RunFrame (0.2f);
		Assert.Contains ("LoadScene(" + scene + ")", Log);
	}

	[Theory]
	[InlineData ("ShowPiano", "piano", false)]
	[InlineData ("ShowDrum", "Drum", false)]
	[InlineData ("ShowXylophone", "Xylophone", true)]
	public void InstrumentsPauseTheMusicUnlessMuted (string button, string scene, bool mute) {
		music.mute = mute;
		Press (button);
		GameObject.RunFrame (0.5f);
		Assert.Contains ("LoadScene(" + scene + ")", Log);
		// When not muted the music is expected to be paused, and when muted it keeps playing.
		Assert.Equal (mute, music.isPlaying);
	}

	[Theory]
	[InlineData (1, "ThemeSelectClassic", GameMode.ColorBlock)]
	[InlineData (2, "ThemeSelect", GameMode.Classic)]
	[InlineData (3, "ThemeSelectClassic", GameMode.ColorBlock)]
	[InlineData (4, "ThemeSelect", GameMode.Classic)]
	[InlineData (5, "CakePage", GameMode.CakeMode)]
	public void PuzzleChoicesSetTheModeAndLoadTheirScene (int play, string scene, GameMode mode) {
		Press ("ChoseNextScene", play);
		GameObject.RunFrame (0.5f);
		Assert.Contains ("LoadScene(" + scene + ")", Log);
		Assert.Equal (mode, Config.sharedConfig.GameMode);
		Assert.Equal (play, menu.selectMode);
		// Only the cake mode stops the music, and it is expected to pick theme 8 with level 1 or
		// 2.
		Assert.Equal (mode != GameMode.CakeMode, music.isPlaying);
		if (mode == GameMode.CakeMode) {
			Assert.Equal (8, Config.sharedConfig.CurrentTheme);
			Assert.InRange (Config.sharedConfig.CurrentLevel, 1, 2);
		}
	}

	[Fact]
	public void CartoonPlaysOnTheActivityAndEndAnimaEndsItsPage () {
		Press ("ShowCartoon");
		GameObject.RunFrame (0.5f);
		mainMenu.EndAnima ();
		// The three calls must appear consecutively and in this order.
		Assert.Contains ("Umeng.PageBegin(GameAnima)\nPlayCartoon(1)\nUmeng.PageEnd(GameAnima)", Log);
	}

	[Fact]
	public void PagesSetTheScrollContentX () {
		Press ("NextPage");
		Assert.Equal (-30, mainMenu.ScrollContent.position.x);
		Press ("LastPage");
		Assert.Equal (0, mainMenu.ScrollContent.position.x);
	}

	[Theory]
	[InlineData ("DownloadLLK", "Umeng.Event(LLK)", "GoLLK(1)")]
	[InlineData ("DownloadPopStar", "Umeng.Event(PopStar)", "GoPopStar(1)")]
	public void PromoteSendsItsEventAndOpensTheGame (string button, string sent, string call) {
		Press (button);
		// The event line must be followed directly by the activity call with argument 1.
		Assert.Contains (sent + "\n" + call, Log);
	}

	[Fact]
	public void XylophoneKeyPlaysItsOwnNote () {
		GameObject.Find ("Xylophone").GetComponent<xylophone> ().PlayNote (1);
		// Index 1 is D in the scene's note list, and no frame has run, so nothing else is expected
		// in the log.
		Assert.Equal ("PlayOneShot(D)\n", Log);
	}
}
