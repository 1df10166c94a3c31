// A plain stand-in for the Unity engine, Unity Ads and Unity Analytics, with a frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using static System.Reflection.BindingFlags;

namespace UnityEngine {
	public class MonoBehaviour {
		float clock;
		List<(IEnumerator routine, float due)> routines = new ();

		public void SendMessage (string methodName, params object[] value) {
			var method = GetType ().GetMethod (methodName, Instance | Public | NonPublic);
			if (method.Invoke (this, value) is IEnumerator routine)
				Resume (routine);
		}
		/// <summary>
		/// Only WaitForSeconds yields are handled. Any other yield throws here, whereas Unity also
		/// accepts null and other yield instructions.
		/// </summary>
		void Resume (IEnumerator routine) {
			if (routine.MoveNext ())
				routines.Add ((routine, clock + ((WaitForSeconds) routine.Current).seconds));
		}
		public void Step (float deltaTime) {
			clock += Time.deltaTime = deltaTime;
			SendMessage ("Update");
			foreach (var waiting in routines.ToArray ())
				if (waiting.due <= clock) {
					routines.Remove (waiting);
					Resume (waiting.routine);
				}
			Input.pressed.Clear ();
		}
	}

	public record WaitForSeconds (float seconds);

	public class GameObject (string name) {
		public void SetActive (bool value) => Console.WriteLine (name + (value ? " shown" : " hidden"));
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Input {
		public static HashSet<string> pressed = new ();
		public static bool GetKeyDown (string key) => pressed.Contains (key);
	}

	public static class Application {
		public static int targetFrameRate, loadedLevel;
		public static bool quit;
		public static void Quit () { quit = true; Console.WriteLine ("quit"); }
		public static void OpenURL (string url) => Console.WriteLine ("open " + url);
		public static void LoadLevel (int level) { loadedLevel = level; Console.WriteLine ("level " + level); }
	}

	public static class SystemInfo {
		public static string operatingSystem;
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values are held in memory and lost when the process ends, unlike Unity, which saves
		/// them. Ints and floats also share one key space here.
		/// </summary>
		static Dictionary<string, float> values = new ();
		public static int GetInt (string key, int value) => (int) values.GetValueOrDefault (key, value);
		public static float GetFloat (string key, float value) => values.GetValueOrDefault (key, value);
		public static void SetInt (string key, int value) => values[key] = value;
		public static void SetFloat (string key, float value) => values[key] = value;
	}
}

namespace UnityEngine.UI {
	public class Text { public string text; }
}

namespace UnityEngine.Advertisements {
	// No ad network: the host names the ready placements.
	public static class Advertisement {
		public static HashSet<string> ready = new ();
		public static bool IsReady (string placement) => ready.Contains (placement);
		public static void Show (string placement) => Console.WriteLine ("ad " + placement);
	}
}

namespace UnityEngine.Analytics {
	public static class Analytics {
		public static void CustomEvent (string name, Dictionary<string, object> parameters) => Console.WriteLine ("event " + name + " " + string.Join (", ", parameters));
	}
}
