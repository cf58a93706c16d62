// A plain stand-in for the Unity engine, which does not run here: only the members that src/, cook.cs
// and example/ call. Nothing is drawn or played; the host (example/) builds the scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public override string ToString () => $"({x}, {y})";
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString () => $"({x}, {y}, {z})";
	}

	public struct Rect {
		public float width, height;
		public Rect (float width, float height) { this.width = width; this.height = height; }
	}

	public class Object {
		public string name;

		/// <summary>
		/// Removes the object straight away, where Unity waits until the end of the frame; anything
		/// that is not a GameObject fails the cast here, while Unity would destroy the component.
		/// </summary>
		public static void Destroy (Object obj) => GameObject.all.Remove ((GameObject) obj);
		public static void DontDestroyOnLoad (Object obj) => ((GameObject) obj).kept = true;
		public static T[] FindObjectsOfType<T> (bool includeInactive) =>
			GameObject.all.Where (g => includeInactive || g.activeSelf).SelectMany (g => g.GetComponents<T> ()).ToArray ();
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new ();
		internal bool kept;
		readonly List<Component> parts = new ();
		public string tag;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			all.Add (this);
		}

		public void SetActive (bool value) => activeSelf = value;
		public T GetComponent<T> () => parts.OfType<T> ().FirstOrDefault ();
		public T[] GetComponents<T> () => parts.OfType<T> ().ToArray ();
		public T AddComponent<T> () where T : Component => (T) AddComponent (typeof (T));

		public Component AddComponent (Type type) {
			var part = (Component) Activator.CreateInstance (type);
			part.gameObject = this;
			parts.Add (part);
			return part;
		}

		/// <summary>
		/// A tag that no object has gives an empty array in this stub, unlike Unity, which throws
		/// for a tag that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) =>
			all.Where (g => g.activeSelf && g.tag == tag).ToArray ();
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Transform : Component {
		public Vector3 position, localScale = new (1, 1, 1);
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		/// <summary>
		/// The routine runs even on an inactive object, whereas Unity refuses to start a coroutine
		/// there; its first step runs at once, as in Unity.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) => Time.Resume (this, routine);

		// Awake, Start and Update are found by name, as Unity does.
		internal void Call (string method) => GetType ().GetMethod (method, Type.EmptyTypes)?.Invoke (this, null);
	}

	public class Camera : Behaviour {
		// 100 screen pixels to a world unit; the depth is added to the camera's z.
		public Vector3 ScreenToWorldPoint (Vector3 p) => new (p.x / 100, p.y / 100, transform.position.z + p.z);
	}

	public class Sprite : Object {
		public Rect rect;
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Vector2 size;
	}

	public class Collider2D : Behaviour { }

	public class ParticleSystem : Component {
		public bool isPlaying, enableEmission = true;
		public void Play () => isPlaying = true;
	}

	public class Animator : Behaviour {
		public string state;
		public void Play (string name) => state = name;
	}

	public class AudioSource : Behaviour {
		public bool isPlaying, mute;
		public void Play () => isPlaying = true;
		public void Stop () => isPlaying = false;
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public static class Input {
		public static Vector3 mousePosition;
	}

	public static class Time {
		const float Frame = 1 / 16f;
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> waiting = new ();
		public static float time { get; private set; }

		internal static void Resume (MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext ())
				waiting.Add ((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		// Lets the seconds pass in frames: each resumes the coroutines whose wait is over, then calls
		// Update on the scripts of shown objects.
		public static void Pass (float seconds) {
			for (float end = time + seconds; time < end;) {
				time += Frame;
				foreach (var w in waiting.ToArray ()) {
					bool alive = GameObject.all.Contains (w.owner.gameObject);
					if (alive && w.at > time)
						continue;
					waiting.Remove (w);
					if (alive)
						Resume (w.owner, w.routine);
				}
				foreach (var script in Object.FindObjectsOfType<MonoBehaviour> (false))
					if (GameObject.all.Contains (script.gameObject))
						script.Call ("Update");
			}
		}
	}

	public static class Application {
		public static string[] scenes;
		public static Action<string> build;
		public static int loadedLevel { get; private set; }
		public static string loadedLevelName { get; private set; }

		public static void LoadLevel (string name) {
			GameObject.all.RemoveAll (g => !g.kept);
			loadedLevel = Array.IndexOf (scenes, name);
			loadedLevelName = name;
			int kept = GameObject.all.Count;
			build (name);
			var fresh = GameObject.all.Skip (kept).SelectMany (g => g.GetComponents<MonoBehaviour> ()).ToArray ();
			foreach (var script in fresh)
				script.Call ("Awake");
			foreach (var script in fresh)
				script.Call ("Start");
		}
	}
}

namespace UnityEngine.UI {
	public class Image : Component {
		public Sprite sprite;
	}
}
