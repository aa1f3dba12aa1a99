// Stand-in for the Unity engine (UnityEngine), which is not rebuilt here: only the members the level
// controller calls, and the engine's own side that a host needs to run it (objects, tags, active state,
// messages, coroutines in scaled game time, PlayerPrefs). No rendering, physics, audio or input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		// Takes the object out of the scene at once (the engine waits for the end of the frame).
		public static void Destroy (Object obj)
		{
			GameObject.scene.Remove (obj as GameObject);
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();

		public string tag = "Untagged";
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			scene.Add (this);
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		// Unlike the engine, no Awake is sent: a scene's fields are set before its Awake.
		public T AddComponent<T> () where T : Component, new ()
		{
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		// The three look-ups see only objects active in the hierarchy, as the engine's do.
		public static GameObject Find (string name)
		{
			return scene.FirstOrDefault (o => o.activeInHierarchy && o.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return FindGameObjectsWithTag (tag).FirstOrDefault ();
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return scene.Where (o => o.activeInHierarchy && o.tag == tag).ToArray ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;
	}

	public class MonoBehaviour : Component
	{
		// The log: standard output.
		public static void print (object message)
		{
			Console.WriteLine (message);
		}

		// Runs the named IEnumerator method up to its first yield; the player loop resumes it later.
		public void StartCoroutine (string methodName)
		{
			var method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			PlayerLoop.Run ((IEnumerator) method.Invoke (this, null), this, methodName);
		}

		// Drops every waiting coroutine this behaviour started under that name.
		public void StopCoroutine (string methodName)
		{
			PlayerLoop.Stop (this, methodName);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	// Keeps the Euler angles themselves, wrapped into 0..360, rather than a real quaternion.
	public struct Quaternion
	{
		public Vector3 eulerAngles { get; private set; }

		public static Quaternion Euler (Vector3 euler)
		{
			return new Quaternion { eulerAngles = new Vector3 (Wrap (euler.x), Wrap (euler.y), Wrap (euler.z)) };
		}

		static float Wrap (float angle)
		{
			return (angle % 360 + 360) % 360;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioListener : Component
	{
	}

	// A device: the stand-in only writes to the log that the clip played.
	public class AudioSource : Component
	{
		public void PlayOneShot (AudioClip clip)
		{
			Console.WriteLine ("sound: " + clip.name);
		}
	}

	public static class Time
	{
		public static float timeScale { get; set; } = 1;
	}

	// Waits in scaled game time, so with a time scale of 0 it never ends.
	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	// Kept in a plain text file in the working directory: read at first use, written by Save.
	public static class PlayerPrefs
	{
		const string path = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs {
			get {
				return prefs ??= File.Exists (path)
					? File.ReadAllLines (path).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1]))
					: new Dictionary<string, int> ();
			}
		}

		public static int GetInt (string key)
		{
			return Prefs.TryGetValue (key, out var value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			Prefs [key] = value;
		}

		public static void Save ()
		{
			File.WriteAllLines (path, Prefs.Select (p => p.Key + "=" + p.Value));
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		// The scene is only asked for here; the host acts on PlayerLoop.requested after the frame.
		public static void LoadLevel (string name)
		{
			PlayerLoop.requested = name;
		}

		public static void LoadLevel (int index)
		{
			PlayerLoop.requested = index;
		}

		// No browser here: the address goes to the log.
		public static void OpenURL (string url)
		{
			Console.WriteLine ("open URL: " + url);
		}
	}

	// What the engine's player loop does for the host: loads a scene and runs frames.
	public static class PlayerLoop
	{
		// The scene Application.LoadLevel asked for, by name or build index; null when none was.
		public static object requested;

		static double time;
		static readonly List<(IEnumerator routine, double resumeAt, MonoBehaviour owner, string name)> waiting = new List<(IEnumerator, double, MonoBehaviour, string)> ();

		// Old objects and coroutines go, build makes the new ones, then Awake and Start are sent.
		public static void Load (int buildIndex, Action build)
		{
			GameObject.scene.Clear ();
			waiting.Clear ();
			requested = null;
			Application.loadedLevel = buildIndex;
			build ();
			Send ("Awake");
			Send ("Start");
		}

		// Update, then game time advances by seconds times the time scale, then due coroutines resume.
		public static void Frame (float seconds)
		{
			Send ("Update");
			time += seconds * Time.timeScale;
			foreach (var entry in waiting.ToArray ())
				if (entry.resumeAt <= time && waiting.Remove (entry))
					Run (entry.routine, entry.owner, entry.name);
		}

		internal static void Run (IEnumerator routine, MonoBehaviour owner, string name)
		{
			if (routine.MoveNext ())
				waiting.Add ((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), owner, name));
		}

		internal static void Stop (MonoBehaviour owner, string name)
		{
			waiting.RemoveAll (entry => entry.owner == owner && entry.name == name);
		}

		// A message goes by name to every behaviour active in the hierarchy, private methods included.
		static void Send (string message)
		{
			var behaviours = GameObject.scene.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (var behaviour in behaviours)
				behaviour.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (behaviour, null);
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public float fillAmount { get; set; } = 1;
	}

	public class Text : Component
	{
		public string text { get; set; } = "";
	}
}
