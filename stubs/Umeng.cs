// A stand-in for the Umeng analytics SDK: it sends nothing and writes each call to the log.
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Umeng {
	public static class Analytics {
		static void Log (object args, [CallerMemberName] string call = "") { Debug.Log ("Umeng." + call + "(" + args + ")"); }
		public static void StartWithAppKeyAndChannelId (string appKey, string channelId) { Log (appKey + ", " + channelId); }
		public static void EnableActivityDurationTrack (bool track) { Log (track); }
		public static void PageBegin (string page) { Log (page); }
		public static void PageEnd (string page) { Log (page); }
		public static void Event (string eventId) { Log (eventId); }
	}
}
