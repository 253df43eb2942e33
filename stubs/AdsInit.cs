// A stand-in for the banner ad service: it shows no ad and writes each call to the log.
using UnityEngine;

public static class AdsInit {
	public static void InitBanner () { Debug.Log ("AdsInit.InitBanner()"); }
	public static void CloseBanner () { Debug.Log ("AdsInit.CloseBanner()"); }
}
