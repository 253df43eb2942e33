/*
 * Main menu controller. On start it makes sure the shared Config exists, initialises Umeng
 * analytics once per process, adjusts the layout for screens near 16:10 and shows the banner ad.
 * Each button handler plays the click sound and starts a coroutine that waits, records an
 * analytics page, often pauses audible music, then loads a scene or calls a method on the Android
 * activity. Puzzle buttons first store a mode in Config.sharedConfig and the static selectMode,
 * and GoNextScene reads the mode back to pick the scene.
 */
using MobileNativePopups;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using JigsawPro;

public class menu : MonoBehaviour {


	/// <summary>
	/// This is static, so it survives reloads of the menu scene. Channel lookup and analytics setup
	/// therefore run only on the first Start in the process.
	/// </summary>
	private static bool started = false;

	// Use this for initialization
	void Start () {
		// Config must exist before any handler reads it. The channel stays "None" only until
		// GetChannel replaces it on the first start.
		if (Config.sharedConfig == null)
		{
			Config.sharedConfig = new Config ();
			Config.sharedConfig.Channel = "None";
		}
		if (!started)
		{
			Config.sharedConfig.Channel = GetChannel ();
			Umeng.Analytics.StartWithAppKeyAndChannelId ("YOUR_UMENG_APP_KEY", Config.sharedConfig.Channel);
			Umeng.Analytics.EnableActivityDurationTrack (false);
			started = true;
		}
		// When width over height is within 0.1 of 1.6 (for example 1280x800 gives exactly 1.6),
		// Next moves to MusicButton's x and keeps its own y and z.
		if (Mathf.Abs((float)Screen.width / Screen.height - 1.6f) < 0.1)
		{
			GameObject.Find ("Next").transform.position = new Vector3 (
				GameObject.Find ("MusicButton").transform.position.x,
				GameObject.Find ("Next").transform.position.y,
				GameObject.Find ("Next").transform.position.z);
		}
		// Hides the loading overlay, which Goeasypaint and GoDraw turn on before their two-second
		// wait.
		GameObject.Find ("loading").GetComponent<Image> ().enabled = false;
		AdsInit.InitBanner ();
	}


	/// <summary>
	/// Asks the current Android activity for its channel string through a Java method named
	/// GetChannel. The using blocks dispose both JNI wrappers.
	/// </summary>
	string GetChannel(){ 
		using (var jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) 
		using (var jo = jc.GetStatic<AndroidJavaObject> ("currentActivity")) 
			return  jo.Call<string> ("GetChannel"); 
	}
	// promote
	private string llkStarId = "LLK_STAR_APP_ID";
	private string popStarId = "POP_STAR_APP_ID";
	public GameObject PromotePanel;
	public Text VersionChannel;

	/// <summary>
	/// Records whether Escape was down on the previous frame, so a held key counts only once.
	/// </summary>
	private bool lastBackKey = false;
	// Update is called once per frame
	void Update () {
		// Quits on the frame Escape goes from up to down. On later frames the key is still held
		// and lastBackKey stays true, so Quit is not called again.
		if (Input.GetKey (KeyCode.Escape) && !lastBackKey) {
			
			lastBackKey = true;
			Application.Quit ();
			return;
		}
		lastBackKey = Input.GetKey (KeyCode.Escape);
	}


	// paint
	public static int selectMode = 1;
	public void ShowPaint(){
		AudioClips.instance.ButtonSFX ();
		StartCoroutine (Gopaint ());
	}

	IEnumerator Gopaint(){
		AdsInit.CloseBanner();
		yield return new WaitForSeconds (0.4f);
		Umeng.Analytics.PageBegin ("GamePaint");
		SceneManager.LoadSceneAsync ("SelectAlbum");
	}

	// easy paint
	public void ShowEasypaint(){ 
		AudioClips.instance.ButtonSFX ();
		StartCoroutine (Goeasypaint ()); 
	}
	IEnumerator Goeasypaint(){
		GameObject.Find ("loading").GetComponent<Image> ().enabled = true;
		yield return new WaitForSeconds (2f);
		 
		AdsInit.CloseBanner ();
		Umeng.Analytics.PageBegin ("GameFreeDraw");
		SceneManager.LoadSceneAsync ("DrawingAndColoring Extra/Scenes/FreeDraw");
	}

	// piano
	public void ShowPiano(){ 
		AudioClips.instance.ButtonSFX ();
		StartCoroutine (Gopiano ()); 
	}
	IEnumerator Gopiano(){
		yield return new WaitForSeconds (0.4f); 
		Umeng.Analytics.PageBegin ("GamePiano");
        // Pauses the menu music only when it is not muted, so a muted source is left untouched.
        if(!AudioSources.instance.MusicAudioSource().mute)
        {
            AudioSources.instance.MusicAudioSource().Pause();
        }
		SceneManager.LoadSceneAsync ("piano");
	}

	// drum
	public void ShowDrum(){ 
		AudioClips.instance.ButtonSFX (); 
		StartCoroutine (GoDrum ()); 
	}
	IEnumerator GoDrum(){
		yield return new WaitForSeconds (0.4f); 
		Umeng.Analytics.PageBegin ("GameDrum");
		if (!AudioSources.instance.MusicAudioSource ().mute) {
			AudioSources.instance.MusicAudioSource ().Pause ();
		}
		SceneManager.LoadSceneAsync ("Drum");
	}

	// xylo
	public void ShowXylophone(){ 
		AudioClips.instance.ButtonSFX (); 
		StartCoroutine (GoXylophone ()); 
	}
	IEnumerator GoXylophone(){
		yield return new WaitForSeconds (0.4f); 
		Umeng.Analytics.PageBegin ("GameXylophone");
		if (!AudioSources.instance.MusicAudioSource ().mute) {
			AudioSources.instance.MusicAudioSource ().Pause ();
		}
		SceneManager.LoadSceneAsync ("Xylophone");
	}

	// draw
	public void ShowDraw(){ 
		AudioClips.instance.ButtonSFX ();
		StartCoroutine (GoDraw ());
	}

	IEnumerator GoDraw(){
		GameObject.Find ("loading").GetComponent<Image> ().enabled = true;
		yield return new WaitForSeconds (2f);
		 
		AdsInit.CloseBanner ();
		Umeng.Analytics.PageBegin ("GameDraw");
		SceneManager.LoadSceneAsync ("DrawingAndColoring Extra/Scenes/SelectGame");
	}

	// puzzle
	public void ChoseNextScene(int play){
		// Values 3 and 4 reuse ColorBlock and Classic and differ only in selectMode. Any value
		// outside 1 to 5 keeps the mode and selectMode from the previous choice.
		if (play == 1) {
			Config.sharedConfig.GameMode = GameMode.ColorBlock;
			selectMode = 1;
		} else if (play == 2) {
			Config.sharedConfig.GameMode = GameMode.Classic;
			selectMode = 2;
		} else if (play == 3) {
			Config.sharedConfig.GameMode = GameMode.ColorBlock;
			selectMode = 3;
		} else if (play == 4) {
			Config.sharedConfig.GameMode = GameMode.Classic;
			selectMode = 4;
		} else if (play == 5) {
			Config.sharedConfig.GameMode = GameMode.CakeMode;
			selectMode = 5;
		}
		AudioClips.instance.ButtonSFX ();
		// The coroutine is started by name, so this string must match the GoNextScene method name
		// exactly.
		StartCoroutine ("GoNextScene");
	}

	IEnumerator GoNextScene(){
		yield return new WaitForSeconds (0.4f);
		if (Config.sharedConfig.GameMode == GameMode.ColorBlock) {
			Umeng.Analytics.PageBegin ("GameColorBlock");
			// ColorBlock goes to ThemeSelectClassic, while Classic goes to ThemeSelect.
			SceneManager.LoadScene ("ThemeSelectClassic");
		} else if (Config.sharedConfig.GameMode == GameMode.Classic) {
			Umeng.Analytics.PageBegin ("GameClassic");
			SceneManager.LoadScene ("ThemeSelect");
		} else if (Config.sharedConfig.GameMode == GameMode.CakeMode) {
			Umeng.Analytics.PageBegin ("GameCake");
			Config.sharedConfig.CurrentTheme = 8;
			// Theme 8 is fixed for cake mode. Integer Random.Range excludes its upper bound, so
			// the level is 1 or 2.
			Config.sharedConfig.CurrentLevel = Random.Range (1, 3);
			if (!AudioSources.instance.MusicAudioSource ().mute) {
				AudioSources.instance.MusicAudioSource ().Pause ();
			}
			SceneManager.LoadScene ("CakePage");
		}
	}

	// comic
	public void ShowCartoon(){
		AudioClips.instance.ButtonSFX ();
		StartCoroutine (playCartoon ());
	}
	IEnumerator playCartoon(){
		yield return new WaitForSeconds (0.4f);
		Umeng.Analytics.Event ("GameAnima");
		Umeng.Analytics.PageBegin ("GameAnima");
		if (!AudioSources.instance.MusicAudioSource ().mute) {
			AudioSources.instance.MusicAudioSource ().Pause ();
		}
		using(var pluginClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
          	using(var activityObject = pluginClass.GetStatic<AndroidJavaObject>("currentActivity")){
          		// Hands playback to the Android activity's PlayCartoon method with argument 1. The
          		// GameAnima page opened above is closed by EndAnima.
          		activityObject.Call("PlayCartoon",1);
        	}
      	}
	}
	/// <summary>
	/// Closes the GameAnima page timing that playCartoon begins.
	/// </summary>
	public void EndAnima(){
		Umeng.Analytics.PageEnd ("GameAnima");
	}


	public Transform ScrollContent;
	public void NextPage(){
		AudioClips.instance.ButtonSFX ();
		// Sets the world position, not the local one. x of -30 shows the second page, and
		// LastPage's 0 returns to the first.
		ScrollContent.position = new Vector3 (-30, 0, 0);
	}
	public void LastPage(){
		AudioClips.instance.ButtonSFX ();
		ScrollContent.position = new Vector3 (0, 0, 0);
	}
		
	public void DownloadLLK(){
		// Logs the analytics event first, then asks the Android activity's GoLLK method to take
		// over.
		Umeng.Analytics.Event ("LLK");
		using(var pluginClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
            using(var activityObject = pluginClass.GetStatic<AndroidJavaObject>("currentActivity")){
          	    activityObject.Call("GoLLK",1);
        	}
      	}
	}

	public void DownloadPopStar(){
		// Same pattern as DownloadLLK: logs the event, then calls the activity's GoPopStar method.
		Umeng.Analytics.Event ("PopStar");
		using(var pluginClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
            using(var activityObject = pluginClass.GetStatic<AndroidJavaObject>("currentActivity")){
                activityObject.Call("GoPopStar",1);
        	}
      	}
	}
}
