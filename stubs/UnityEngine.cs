// Stand-in for the Unity engine, which can't run here: only the members that src/ and example/ call,
// each doing for those calls what Unity does. There is no window and no speaker: sounds are printed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) {
			return o != null && !o.destroyed;
		}

		public static T FindObjectOfType<T> () where T : Object {
			return FindObjectsOfType<T> ().FirstOrDefault ();
		}

		public static T[] FindObjectsOfType<T> () where T : Object {
			return SceneManager.loaded.Where (g => g.activeSelf).SelectMany (g => g.components).OfType<T> ().ToArray ();
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject (string name) {
			this.name = name;
			SceneManager.loaded.Add (this);
			transform = AddComponent<Transform> ();
		}

		/// <summary>
		/// Only the flag is set: no OnEnable or OnDisable runs, unlike Unity.
		/// </summary>
		public void SetActive (bool value) {
			activeSelf = value;
		}

		/// <summary>
		/// Unlike Unity, which runs a script's Awake inside AddComponent, nothing runs here;
		/// LoadScene calls Awake and Start afterwards.
		/// </summary>
		public T AddComponent<T> () where T : Component, new() {
			T c = new T { name = name, gameObject = this };
			components.Add (c);
			return c;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour { }

	public struct Vector3 { }

	public struct Quaternion { }

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation;
	}

	public class Camera : Behaviour {
		public static Camera main => FindObjectOfType<Camera> ();
	}

	public class AudioClip : Object {
		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool stream) {
			return new AudioClip { name = name };
		}
	}

	public class AudioSource : Behaviour {
		bool paused;
		public bool isPlaying { get; private set; }

		public void PlayOneShot (AudioClip clip, float volumeScale = 1) {
			Console.WriteLine ("Sound: " + clip.name + " at volume " + volumeScale);
			isPlaying = true;
			paused = false;
		}

		public void Pause () {
			if (isPlaying) {
				Console.WriteLine ("Sound paused: " + name);
				isPlaying = false;
				paused = true;
			}
		}

		public void UnPause () {
			if (paused) {
				Console.WriteLine ("Sound resumed: " + name);
				isPlaying = true;
				paused = false;
			}
		}
	}

	public class RangeAttribute : Attribute {
		public RangeAttribute (float min, float max) { }
	}

	public static class Time {
		public static float timeScale = 1;
	}

	public static class Application {
		public static int targetFrameRate;
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		/// <summary>
		/// Values live in memory for this process only, unlike Unity, which keeps them between
		/// runs.
		/// </summary>
		public static int GetInt (string key, int defaultValue) {
			return ints.GetValueOrDefault (key, defaultValue);
		}

		public static void SetInt (string key, int value) {
			ints[key] = value;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}
}

namespace UnityEngine.Events {
	public delegate void UnityAction ();

	public class UnityEvent {
		event UnityAction calls;

		public void AddListener (UnityAction call) {
			calls += call;
		}

		public void Invoke () {
			calls?.Invoke ();
		}
	}
}

namespace UnityEngine.UI {
	public class Button : MonoBehaviour {
		public Events.UnityEvent onClick = new Events.UnityEvent ();
	}

	public class Text : MonoBehaviour {
		public string text = "";
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		/// <summary>What builds each scene by name, as its scene file would; the host registers it.</summary>
		public static Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		internal static List<GameObject> loaded = new List<GameObject> ();
		static Scene active;

		public static Scene GetActiveScene () {
			return active;
		}

		/// <summary>
		/// The load completes within this call, unlike Unity, where it finishes in the next frame.
		/// Awake runs on every active script, then Start on each.
		/// </summary>
		public static void LoadScene (string name) {
			foreach (Object o in loaded.Concat<Object> (loaded.SelectMany (g => g.components))) {
				o.destroyed = true;
			}
			loaded = new List<GameObject> ();
			active.name = name;
			builders[name] ();
			MonoBehaviour[] scripts = Object.FindObjectsOfType<MonoBehaviour> ();
			foreach (string message in new[] { "Awake", "Start" }) {
				foreach (MonoBehaviour m in scripts) {
					m.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (m, null);
				}
			}
		}
	}
}
