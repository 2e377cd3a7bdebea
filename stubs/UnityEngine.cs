// Stand-in for the Unity engine: not the engine, only the members the game's scripts call and the
// few a host needs to build a scene and run its frames. It prints what a player would see or hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString () { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public static class Debug {
		internal static bool quiet;
		public static void Log (object message) { if (!quiet) Console.WriteLine (message); }
	}

	public static class Time {
		public static float timeScale = 1, deltaTime, time;
		public static int frameCount;
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> values = new Dictionary<string, int> ();
		public static int GetInt (string key, int defaultValue) { int value; return values.TryGetValue (key, out value) ? value : defaultValue; }
		/// <summary>
		/// Values live only in memory for the run and only ints are kept, whereas Unity saves prefs
		/// to disk.
		/// </summary>
		public static void SetInt (string key, int value) { values[key] = value; }
	}

	public static class Application {
		public static int loadedLevel;
		public static void LoadLevel (string name) { SceneManagement.SceneManager.LoadScene (SceneManagement.SceneManager.IndexOf (name)); }
	}

	public class AsyncOperation {
		public float progress;
		public bool isDone;
		internal int index;
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Object {
		public string name;
		public static T[] FindObjectsOfType<T> () where T : Component {
			List<T> found = new List<T> ();
			foreach (GameObject go in GameObject.all.ToArray ())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T) found.Add ((T)c);
			return found.ToArray ();
		}
		public static T FindObjectOfType<T> () where T : Component {
			T[] found = FindObjectsOfType<T> ();
			return found.Length > 0 ? found[0] : null;
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform;
		public GameObject (string name) { this.name = name; transform = AddComponent<Transform> (); all.Add (this); }
		public bool activeInHierarchy { get { return active && all.Contains (this) && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive (bool value) {
			if (active != value) Debug.Log (name + (value ? " shown" : " hidden"));
			active = value;
		}
		public T AddComponent<T> () where T : Component, new () { T c = new T (); c.gameObject = this; components.Add (c); return c; }
		public T GetComponent<T> () where T : class {
			foreach (Component c in components) if (c is T) return c as T;
			return null;
		}
		public T GetComponentInChildren<T> () where T : class {
			T found = GetComponent<T> ();
			foreach (Transform child in transform.children) if (found == null) found = child.gameObject.GetComponentInChildren<T> ();
			return found;
		}
		public static GameObject Find (string name) {
			foreach (GameObject go in all) if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
		public void SendMessage (string methodName, object value) {
			// A message that no script handles does nothing here, whereas Unity logs an error by
			// default.
			foreach (Component c in components.ToArray ()) if (c is MonoBehaviour) ((MonoBehaviour)c).Call (methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T> (); }
	}

	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 eulerAngles;
		public Transform parent {
			get { return parentTransform; }
			// This only adds to the new parent's list, without removing from an old one, and a
			// null value throws; in Unity the object moves, and null makes it a root object.
			set { parentTransform = value; value.children.Add (this); }
		}
		public Transform Find (string name) {
			foreach (Transform child in children) if (child.gameObject.name == name) return child;
			return null;
		}
		/// <summary>
		/// Angles are added as they are, without wrapping into 0 to 360 as Unity's eulerAngles do.
		/// </summary>
		public void Rotate (float x, float y, float z) { eulerAngles = new Vector3 (eulerAngles.x + x, eulerAngles.y + y, eulerAngles.z + z); }
	}

	public class Behaviour : Component {
		bool on = true;
		public bool enabled {
			get { return on; }
			set { if (on != value) Debug.Log (gameObject.name + " " + GetType ().Name + (value ? " on" : " off")); on = value; }
		}
	}

	public class Rigidbody : Component { public bool isKinematic; }
	public class Collider : Behaviour {}
	public class BoxCollider : Collider {}
	public class LensFlare : Behaviour {}
	public class AudioSource : Behaviour {
		public void Play () { Debug.Log ("sound " + gameObject.name); }
	}
	public class Camera : Behaviour {
		public static Camera main { get {
			foreach (Camera camera in FindObjectsOfType<Camera> ()) if (camera.tag == "MainCamera") return camera;
			return null;
		} }
	}

	public class MonoBehaviour : Behaviour {
		// A running coroutine, or an Invoke of a method by name, due at a scaled time and frame.
		internal class Job {
			public MonoBehaviour owner;
			public IEnumerator routine;
			public string method;
			public float due, repeat;
			public int frame;
			public void Run () {
				if (routine != null) {
					if (!routine.MoveNext ()) { jobs.Remove (this); return; }
					WaitForSeconds wait = routine.Current as WaitForSeconds;
					// Any yielded value other than WaitForSeconds waits a single frame, including
					// an AsyncOperation that Unity would wait on until it finished.
					due = Time.time + (wait != null ? wait.seconds : 0);
					frame = Time.frameCount + 1;
					return;
				}
				if (repeat > 0) due += repeat; else jobs.Remove (this);
				owner.Call (method, null);
			}
		}
		internal static List<Job> jobs = new List<Job> ();
		bool started;

		internal void Call (string methodName, object value) {
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) method.Invoke (this, method.GetParameters ().Length == 0 ? null : new object[] { value });
		}
		public void StartCoroutine (IEnumerator routine) {
			Job job = new Job { owner = this, routine = routine };
			jobs.Add (job);
			job.Run ();
		}
		public void Invoke (string methodName, float time) { InvokeRepeating (methodName, time, 0); }
		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			jobs.Add (new Job { owner = this, method = methodName, due = Time.time + time, repeat = repeatRate });
		}

		// One frame for the host: a pending scene load moves on, then Start and Update, then what is due.
		public static void RunFrame (float seconds) {
			SceneManagement.SceneManager.Advance ();
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.frameCount++;
			foreach (MonoBehaviour behaviour in FindObjectsOfType<MonoBehaviour> ()) {
				if (!behaviour.enabled || !behaviour.gameObject.activeInHierarchy) continue;
				if (!behaviour.started) { behaviour.started = true; behaviour.Call ("Start", null); }
				behaviour.Call ("Update", null);
			}
			foreach (Job job in jobs.ToArray ())
				if (jobs.Contains (job) && job.due <= Time.time && job.frame <= Time.frameCount) job.Run ();
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager {
		// Given by the host: the scenes in build order, each with what builds its objects.
		public static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>> ();
		static AsyncOperation pending;

		internal static int IndexOf (string name) { return scenes.FindIndex (scene => scene.Key == name); }
		public static void LoadScene (int sceneBuildIndex) {
			pending = null;
			GameObject.all.Clear ();
			MonoBehaviour.jobs.Clear ();
			Application.loadedLevel = sceneBuildIndex;
			Debug.quiet = true;
			scenes[sceneBuildIndex].Value ();
			Debug.quiet = false;
			Debug.Log ("scene " + scenes[sceneBuildIndex].Key + " loaded");
		}
		public static AsyncOperation LoadSceneAsync (int sceneBuildIndex) { return pending = new AsyncOperation { index = sceneBuildIndex }; }
		public static AsyncOperation LoadSceneAsync (string sceneName) { return LoadSceneAsync (IndexOf (sceneName)); }
		internal static void Advance () {
			AsyncOperation operation = pending;
			// Progress rises by .25 each frame, so the scene loads on the fourth frame after the
			// request, unlike Unity, where progress follows the real loading.
			if (operation != null && (operation.progress += .25f) >= 1) {
				LoadScene (operation.index);
				operation.isDone = true;
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour {
		float fill = 1;
		public float fillAmount { get { return fill; } set { fill = Math.Clamp (value, 0, 1); } }
	}
	public class Slider : Behaviour { public float value; }
	public class Text : Behaviour {}
}
