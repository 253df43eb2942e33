// A stand-in for the Unity engine, not the engine: only what this project calls, and the calls with
// which a host (the example, the tests) plays the engine's part. Debug.Log writes to standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}
	public static class Mathf {
		public static float Abs (float f) { return Math.Abs (f); }
	}
	public static class Random {
		static System.Random random = new System.Random ();
		public static int Range (int min, int max) { return random.Next (min, max); }
	}
	/// <summary>
	/// The host sets the size.
	/// </summary>
	public static class Screen {
		public static int width = 1920, height = 1080;
	}
	public enum KeyCode { None, Escape }
	/// <summary>
	/// The host sets the key held.
	/// </summary>
	public static class Input {
		public static KeyCode held;
		public static bool GetKey (KeyCode key) { return key == held; }
	}
	public static class Application {
		public static void Quit () { Debug.Log ("Application.Quit()"); }
	}
	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public class Object {
		public string name;
	}
	public class Component : Object {
		public GameObject gameObject;
	}
	public class Behaviour : Component {
		public bool enabled = true;
	}
	public class Transform : Component {
		public Vector3 position;
	}
	public class GameObject : Object {
		/// <summary>
		/// The objects of the scene; the host clears it for a new one.
		/// </summary>
		public static List<GameObject> scene = new List<GameObject> ();
		List<Component> components = new List<Component> ();
		public Transform transform = new Transform ();
		public GameObject (string name) { this.name = name; scene.Add (this); }
		public static GameObject Find (string name) { return scene.Find (g => g.name == name); }
		public T AddComponent<T> () where T : Component, new () {
			var component = new T { gameObject = this };
			components.Add (component);
			(component as MonoBehaviour)?.Send ("Awake");
			return component;
		}
		public T GetComponent<T> () where T : Component { return (T) components.Find (c => c is T); }
		/// <summary>
		/// The host's call: one frame of the given length, with Start before a behaviour's first frame.
		/// </summary>
		public static void RunFrame (float seconds) {
			foreach (var g in scene.ToArray ())
				foreach (var c in g.components.ToArray ())
					(c as MonoBehaviour)?.Frame (seconds);
		}
	}
	public class WaitForSeconds {
		internal float left;
		public WaitForSeconds (float seconds) { left = seconds; }
	}
	public class MonoBehaviour : Behaviour {
		bool started;
		List<IEnumerator> routines = new List<IEnumerator> ();
		internal object Send (string method) {
			return GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, null);
		}
		internal void Frame (float seconds) {
			if (!started) {
				started = true;
				Send ("Start");
			}
			Send ("Update");
			foreach (var routine in routines.ToArray ()) {
				var wait = routine.Current as WaitForSeconds;
				if ((wait == null || (wait.left -= seconds) <= 0) && !routine.MoveNext ())
					routines.Remove (routine);
			}
		}
		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext ())
				routines.Add (routine);
		}
		public void StartCoroutine (string method) { StartCoroutine ((IEnumerator) Send (method)); }
	}

	public class AudioClip : Object { }
	public class AudioSource : Behaviour {
		public bool mute, isPlaying;
		public void Play () { isPlaying = true; }
		public void Pause () { isPlaying = false; }
		public void PlayOneShot (AudioClip clip) { Debug.Log ("PlayOneShot(" + clip.name + ")"); }
	}

	/// <summary>
	/// The bridge to the Android activity; the host gives it the channel.
	/// </summary>
	public class AndroidJavaObject : IDisposable {
		public static string channel;
		public T GetStatic<T> (string field) { return (T) (object) new AndroidJavaObject (); }
		public T Call<T> (string method) { return (T) (object) channel; }
		public void Call (string method, params object[] args) { Debug.Log (method + "(" + string.Join (", ", args) + ")"); }
		public void Dispose () { }
	}
	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) { }
	}
}

namespace UnityEngine.UI {
	public class Image : Behaviour { }
	public class Text : Behaviour { }
}

namespace UnityEngine.SceneManagement {
	/// <summary>
	/// Scenes are not written: loading one writes its name to the log.
	/// </summary>
	public static class SceneManager {
		public static void LoadScene (string name) { Debug.Log ("LoadScene(" + name + ")"); }
		public static void LoadSceneAsync (string name) { LoadScene (name); }
	}
}
