// A plain stand-in for the Unity engine, the host of these scripts, which is not rebuilt here:
// only what the scripts and the start call. Nothing is drawn; PlayFrames plays the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Unlike Unity, which destroys the object once the current frame ends, this stub only detaches
	/// it from its parent at once, and a root object stays in the scene's list.
	/// </summary>
	public class Object {
		public string name;

		public static GameObject Instantiate (GameObject original) {
			return original.Copy (original.name + "(Clone)");
		}

		/// <summary>
		/// Takes the object out of the scene.
		/// </summary>
		public static void Destroy (GameObject obj) {
			obj.transform.parent?.children.Remove (obj.transform);
			obj.transform.parent = null;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		internal Component CopyTo (GameObject owner) {
			var copy = (Component)MemberwiseClone ();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class MonoBehaviour : Component {
		static List<MonoBehaviour> starting = new List<MonoBehaviour> ();
		static List<IEnumerator> waiting = new List<IEnumerator> ();

		public MonoBehaviour () {
			starting.Add (this);
		}

		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext ())
				waiting.Add (routine);
		}

		/// <summary>
		/// Plays frames until no coroutine waits: Start for new behaviours, then each waiting coroutine one step.
		/// </summary>
		public static void PlayFrames () {
			while (starting.Count + waiting.Count > 0) {
				var routines = waiting.ToArray ();
				waiting.Clear ();
				var behaviours = starting.ToArray ();
				starting.Clear ();
				// Unlike Unity, which calls Start only for enabled behaviours on active objects
				// and calls Awake first, this stub calls Start on every constructed behaviour,
				// even one on an inactive object.
				foreach (var b in behaviours)
					b.GetType ().GetMethod ("Start", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (b, null);
				// Unlike Unity, where a yielded WaitForSeconds or web request delays the
				// coroutine, this stub ignores what is yielded and resumes every waiting coroutine
				// one step on each pass.
				foreach (var r in routines)
					if (r.MoveNext ())
						waiting.Add (r);
			}
		}
	}

	public class GameObject : Object {
		List<Component> components = new List<Component> ();
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get { return GetComponent<Transform> (); } }

		public GameObject (string name) {
			this.name = name;
			// Unity gives a new GameObject a plain Transform, but this stub gives it a
			// RectTransform.
			AddComponent<RectTransform> ();
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponentsInChildren<T> () {
			return components.OfType<T> ().Concat (transform.children.SelectMany (c => c.gameObject.GetComponentsInChildren<T> ())).ToArray ();
		}

		internal GameObject Copy (string copyName) {
			var copy = new GameObject (copyName) { activeSelf = activeSelf };
			copy.components = components.Select (c => c.CopyTo (copy)).ToList ();
			copy.transform.parent = null;
			copy.transform.children = new List<Transform> ();
			foreach (var child in transform.children)
				child.gameObject.Copy (child.gameObject.name).transform.SetParent (copy.transform);
			return copy;
		}
	}

	public class Transform : Component, IEnumerable {
		public Transform parent;
		public List<Transform> children = new List<Transform> ();
		public Vector3 localScale = Vector3.one;

		public void SetParent (Transform p) {
			parent?.children.Remove (this);
			parent = p;
			p.children.Add (this);
		}

		public IEnumerator GetEnumerator () {
			return children.ToArray ().GetEnumerator ();
		}
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta, anchoredPosition;
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public override string ToString () {
			return "(" + x + ", " + y + ")";
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public static Vector3 one = new Vector3 { x = 1, y = 1, z = 1 };
	}

	public struct Rect {
		/// <summary>
		/// Unlike Unity, this stub ignores the arguments and stores no size or position.
		/// </summary>
		public Rect (float x, float y, float width, float height) {
		}
	}

	public static class Mathf {
		public static int CeilToInt (float f) {
			return (int)Math.Ceiling (f);
		}
	}

	public class Texture2D : Object {
		public int width, height;
		public byte[] bytes;

		public Texture2D (int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public class Sprite : Object {
		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot) {
			return new Sprite ();
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public AudioClip played;

		public void PlayOneShot (AudioClip clip) {
			played = clip;
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static void SetInt (string key, int value) {
			prefs [key] = value;
		}

		public static int GetInt (string key) {
			return prefs.TryGetValue (key, out var v) ? (int)v : 0;
		}

		public static void SetString (string key, string value) {
			prefs [key] = value;
		}

		public static string GetString (string key) {
			return prefs.TryGetValue (key, out var v) ? (string)v : "";
		}

		public static void DeleteAll () {
			prefs.Clear ();
		}
	}

	public class WWW {
		static HttpClient client = new HttpClient ();
		byte[] bytes;
		public string text { get { return System.Text.Encoding.UTF8.GetString (bytes); } }

		/// <summary>
		/// A failed request, like Unity's, leaves the text empty.
		/// </summary>
		public WWW (string url) {
			try {
				bytes = client.GetByteArrayAsync (url).Result;
			} catch (AggregateException) {
				bytes = new byte[0];
			}
		}

		public static string EscapeURL (string s) {
			return System.Net.WebUtility.UrlEncode (s);
		}

		public void LoadImageIntoTexture (Texture2D texture) {
			texture.bytes = bytes;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}

	public class InputField : Component {
		public string text = "";
	}

	public class Image : Component {
		public Sprite sprite;
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		/// <summary>
		/// Set by the start, which builds the scene of that name.
		/// </summary>
		public static Action<string> loader;

		public static void LoadScene (string name) {
			loader (name);
		}
	}
}
