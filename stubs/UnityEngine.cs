// Stand-in for the Unity engine and its ad service, which are not to be had here: only what the game's
// scripts and the example host call. No rendering, no sound, no real waiting; the host (example/) drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void DontDestroyOnLoad (GameObject target) { target.keep = true; }

		/// <summary>
		/// Removes the object at once; Unity destroys it only after the current frame's updates.
		/// </summary>
		public static void Destroy (GameObject target) { GameObject.live.Remove (target); }
	}

	public class GameObject : Object
	{
		public static List<GameObject> live = new List<GameObject> ();
		public List<Component> components = new List<Component> ();
		public GameObject parent;
		public bool activeSelf = true;
		public bool keep;

		public GameObject (string name) { this.name = name; live.Add (this); }

		public bool activeInHierarchy { get { return activeSelf && (parent == null || parent.activeInHierarchy); } }

		public void SetActive (bool value) { activeSelf = value; }

		public static GameObject Find (string name) { return live.Find (o => o.name == name && o.activeInHierarchy); }

		public T GetComponent<T> () where T : Component { return (T)components.Find (c => c is T); }

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
	}

	public class MonoBehaviour : Component
	{
		// Routines past their first yield, for the host to run on.
		public static List<IEnumerator> routines = new List<IEnumerator> ();

		public void StartCoroutine (IEnumerator routine)
		{
			if (routine.MoveNext ())
				routines.Add (routine);
		}
	}

	public class SerializeField : Attribute { }

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool mute;
		public bool isPlaying;

		public void Play () { isPlaying = true; }
	}

	public class WaitForSeconds
	{
		/// <summary>
		/// The delay is ignored and nothing waits, whereas Unity resumes a coroutine after the
		/// given seconds.
		/// </summary>
		public WaitForSeconds (float seconds) { }
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		public static int Range (int min, int max) { return random.Next (min, max); }
	}

	public static class Application
	{
		public static string persistentDataPath = ".";
		public static int targetFrameRate;

		public static void OpenURL (string url) { Console.WriteLine ("open " + url); }
	}

	public static class QualitySettings
	{
		public static int vSyncCount;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> prefs;

		static string FilePath { get { return Application.persistentDataPath + "/prefs.txt"; } }

		static Dictionary<string, int> Prefs
		{
			get {
				if (prefs == null)
					prefs = File.Exists (FilePath) ? File.ReadAllLines (FilePath).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1])) : new Dictionary<string, int> ();
				return prefs;
			}
		}

		public static int GetInt (string key, int defaultValue) { return Prefs.TryGetValue (key, out int value) ? value : defaultValue; }

		public static void SetInt (string key, int value) { Prefs [key] = value; }

		public static void Save () { File.WriteAllLines (FilePath, Prefs.Select (p => p.Key + "=" + p.Value)); }
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Sprite sprite;
		public float alpha = 1;

		/// <summary>
		/// Sets the alpha at once, ignoring the duration; Unity fades it over that time.
		/// </summary>
		public void CrossFadeAlpha (float alpha, float duration, bool ignoreTimeScale) { this.alpha = alpha; }
	}

	public class Text : Component
	{
		public string text = "";
	}

	public class InputField : Component
	{
		public string text = "";
	}

	public class Button : Component
	{
		public bool interactable = true;
		public Action onClick;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The scene asked for; the host loads it once the click's code has run.
		public static string requested;

		public static void LoadScene (string sceneName) { requested = sceneName; }
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool IsReady (string placementId) { return Environment.GetEnvironmentVariable ("ADS_READY") != "0"; }

		/// <summary>
		/// Shows nothing and reports Finished at once, ignoring the placement; the real service
		/// plays an ad first.
		/// </summary>
		public static void Show (string placementId, ShowOptions options) { options.resultCallback (ShowResult.Finished); }
	}
}
