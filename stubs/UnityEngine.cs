// Stand-in for the Unity engine: the members that src/ and the start call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using static System.Reflection.BindingFlags;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;
		// As in the engine, a destroyed object equals null
		public static bool operator == (Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals (a, b);
		public static bool operator != (Object a, Object b) => !(a == b);
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new ();
		internal List<Component> parts = new ();
		public bool activeInHierarchy = true;
		public string tag;
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			all.Add (this);
			transform = AddComponent<Transform> ();
		}

		public T AddComponent<T> () where T : Component, new () {
			var c = new T { gameObject = this };
			parts.Add (c);
			(c as MonoBehaviour)?.Send ("Awake");
			return c;
		}

		public T GetComponent<T> () => parts.OfType<T> ().FirstOrDefault ();
		public void SetActive (bool value) => activeInHierarchy = value;
		/// <summary>
		/// Unity's Find returns only active objects, but this stub also finds inactive ones by
		/// name.
		/// </summary>
		public static GameObject Find (string name) => all.Find (g => g.name == name);

		public void SendMessage (string message, object value) => parts.OfType<MonoBehaviour> ().ToList ().ForEach (b => b.Send (message, value));
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Transform : Component { public Vector3 position; }
	public class Collider : Component { }
	public class Behaviour : Component { public bool enabled = true; }
	public class Camera : Behaviour { public static Camera main => GameObject.all.Find (g => g.tag == "MainCamera")?.GetComponent<Camera> (); }
	public class Animator : Behaviour { public string state; public void Play (string name) => state = name; }

	public class MonoBehaviour : Behaviour {
		bool started;
		List<(IEnumerator routine, float at)> waiting = new ();

		// Messages are found by name, as the engine does
		internal object Send (string message, object value = null) {
			var m = GetType ().GetMethod (message, Instance | Public | NonPublic);
			return m?.Invoke (this, m.GetParameters ().Length > 0 ? new [] { value } : null);
		}

		public void StartCoroutine (string name) => StartCoroutine ((IEnumerator) Send (name));

		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext ())
				waiting.Add ((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		public static void Frame (float seconds) {
			Time.deltaTime = seconds;
			Time.time += seconds;
			// Unity skips Update on disabled behaviours, but this stub ignores enabled and passes
			// over only inactive or destroyed ones.
			foreach (var b in GameObject.all.ToArray ().Where (g => g.activeInHierarchy).SelectMany (g => g.parts.OfType<MonoBehaviour> ()).Where (b => !b.destroyed)) {
				if (!b.started) {
					b.started = true;
					b.Send ("Start");
				}
				b.Send ("Update");
				foreach (var w in b.waiting.ToArray ())
					if (w.at <= Time.time && b.waiting.Remove (w))
						b.StartCoroutine (w.routine);
			}
		}
	}

	public static class Time { public static float time, deltaTime; }
	public struct Vector3 { public float x, y, z; }
	public class AudioClip : Object { }
	public record WaitForSeconds (float seconds);

	public class AudioSource : Behaviour {
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) => Console.WriteLine ("sound: " + clip.name);
	}

	/// <summary>
	/// Unity saves PlayerPrefs to disk, but this stub keeps values only in memory, so they last as
	/// long as the process and carry across scene loads.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new ();
		public static int GetInt (string key) => ints.GetValueOrDefault (key);
		public static void SetInt (string key, int value) => ints [key] = value;
	}

	public static class Application {
		static string [] scenes = { "MainMenu", "LevelSelection", "Game" };
		public static string loadedLevelName, openedURL;
		public static int loadedLevel => Array.IndexOf (scenes, loadedLevelName);

		/// <summary>
		/// Unity fills the new scene from its scene file, but this stub only destroys every object
		/// and empties the list, so the caller must build the scene itself.
		/// </summary>
		public static void LoadLevel (string name) {
			foreach (var g in GameObject.all)
				g.parts.ForEach (c => c.destroyed = g.destroyed = true);
			GameObject.all.Clear ();
			loadedLevelName = name;
		}

		public static void LoadLevel (int index) => LoadLevel (scenes [index]);
		public static void OpenURL (string url) => openedURL = url;
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour { public string text; }
	public class Image : Behaviour { }
}

namespace UnityEngine.AI {
	/// <summary>
	/// Unity's agent moves toward the target, but this stub's SetDestination only records it, so
	/// the agent never moves.
	/// </summary>
	public class NavMeshAgent : Behaviour { public Vector3 destination; public void SetDestination (Vector3 target) => destination = target; }
}
