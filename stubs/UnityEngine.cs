// Stand-in for the Unity engine (namespace UnityEngine): not the engine, only the members that
// GameManager, the achievements script and the example host call, written from those calls. It
// keeps the scene's objects, runs Start, Update and coroutines a frame at a time, and keeps
// PlayerPrefs in a plain text file. There is no sound device: a played clip prints one line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public class Component {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	/// <summary>
	/// Objects have no parents here, so the world and the local position are the same.
	/// </summary>
	public class Transform : Component {
		public Vector3 localPosition;

		public Vector3 position {
			get { return localPosition; }
			set { localPosition = value; }
		}
	}

	public class GameObject {
		internal static List<GameObject> scene = new List<GameObject> ();

		public string name;
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}

		public bool activeSelf {
			get { return active; }
		}

		public void SetActive (bool value) {
			active = value;
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public static GameObject Find (string name) {
			return scene.Find (o => o.name == name);
		}

		/// <summary>
		/// Calls the method, private or public, on each MonoBehaviour of this object that has it.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToList ()) {
				behaviour.Call (methodName, value);
			}
		}
	}

	public class MonoBehaviour : Component {
		internal static List<KeyValuePair<float, IEnumerator>> waiting = new List<KeyValuePair<float, IEnumerator>> ();
		internal bool started = false;

		internal object Call (string methodName, object value) {
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) {
				return null;
			}
			return method.Invoke (this, method.GetParameters ().Length == 0 ? null : new object[] { value });
		}

		/// <summary>
		/// Runs the IEnumerator method up to its first yield; a yielded WaitForSeconds resumes it on
		/// the first frame after that time has run out.
		/// </summary>
		public void StartCoroutine (string methodName) {
			Resume ((IEnumerator)Call (methodName, null));
		}

		internal static void Resume (IEnumerator routine) {
			if (routine.MoveNext ()) {
				waiting.Add (new KeyValuePair<float, IEnumerator> (Time.time + ((WaitForSeconds)routine.Current).seconds, routine));
			}
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float time { get; internal set; }
	}

	/// <summary>
	/// The host's side of the engine: a new scene, and one frame at the time the host gives.
	/// </summary>
	public static class Host {
		static List<Action> nextFrame = new List<Action> ();

		public static void NewScene () {
			GameObject.scene.Clear ();
			MonoBehaviour.waiting.Clear ();
			nextFrame.Clear ();
			Time.time = 0;
		}

		/// <summary>
		/// Runs the action at the start of the next frame, as a service's answer arrives.
		/// </summary>
		internal static void Later (Action action) {
			nextFrame.Add (action);
		}

		public static void Frame (float time) {
			Time.time = time;
			List<Action> due = nextFrame.ToList ();
			nextFrame.Clear ();
			due.ForEach (action => action ());

			List<MonoBehaviour> behaviours = GameObject.scene.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour behaviour in behaviours.Where (b => !b.started)) {
				behaviour.started = true;
				behaviour.Call ("Start", null);
			}
			foreach (MonoBehaviour behaviour in behaviours) {
				behaviour.Call ("Update", null);
			}
			foreach (KeyValuePair<float, IEnumerator> routine in MonoBehaviour.waiting.Where (w => w.Key <= time).ToList ()) {
				MonoBehaviour.waiting.Remove (routine);
				MonoBehaviour.Resume (routine.Value);
			}
		}
	}

	/// <summary>
	/// Kept in memory; Save writes them to the file at path, one "key=value" a line, and setting
	/// path reads back what was saved there, as the next launch does.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, string> values = new Dictionary<string, string> ();
		static string file;

		public static string path {
			get { return file; }
			set {
				file = value;
				values = File.Exists (file) ? File.ReadAllLines (file).Select (line => line.Split ('=', 2)).ToDictionary (pair => pair[0], pair => pair[1]) : new Dictionary<string, string> ();
			}
		}

		public static void SetString (string key, string value) {
			values[key] = value;
		}

		public static string GetString (string key) {
			return values.TryGetValue (key, out string value) ? value : "";
		}

		public static void SetInt (string key, int value) {
			values[key] = value.ToString ();
		}

		public static int GetInt (string key) {
			return int.TryParse (GetString (key), out int value) ? value : 0;
		}

		public static bool HasKey (string key) {
			return values.ContainsKey (key);
		}

		public static void Save () {
			File.WriteAllLines (file, values.Select (pair => pair.Key + "=" + pair.Value));
		}
	}

	public class AudioClip {
		public string name;

		public AudioClip (string name) {
			this.name = name;
		}
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1;

		public void Play () {
			PlayClipAtPoint (clip, transform.position, volume);
		}

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position, float volume) {
			Console.WriteLine ("sound: " + clip.name + " at volume " + volume);
		}
	}

	/// <summary>
	/// main is the first camera in the scene.
	/// </summary>
	public class Camera : Component {
		public static Camera main {
			get { return GameObject.scene.Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null); }
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text = "";
	}

	public class Button : Component {
		public bool interactable = true;
	}

	public class Slider : Component {
		public float value;
	}
}
