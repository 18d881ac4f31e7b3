// Stand-in for the Unity engine (UnityEngine): a plain replacement of the members that the game's
// scripts, the example host and the tests call, not a rebuild. Objects, components and the
// hierarchy live here; Engine.cs runs the scripts, the frames and the level loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public class Object {
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// A fresh copy of a prefab that the host registered: its builder runs again, so the copy's
		/// references point inside the copy.
		/// </summary>
		public static Object Instantiate(Object original) {
			return Engine.Instantiate((GameObject)original);
		}

		public static void DestroyImmediate(Object obj) {
			Engine.Destroy((GameObject)obj);
		}

		public static void DontDestroyOnLoad(Object obj) {
			((GameObject)obj).kept = true;
		}

		/// <summary>
		/// The components of type T on the active objects of the scene, in the order they were made.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Component {
			return Engine.FindObjectsOfType<T>();
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		internal bool destroyed;
		internal bool asset;
		internal Func<GameObject> prefab;
		bool active = true;

		public Transform transform { get; private set; }

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.Created(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			active = value;
			if (value) {
				Engine.Activated(this);
			}
		}

		public T GetComponent<T>() {
			foreach (Component component in components) {
				if (component is T found) {
					return found;
				}
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Engine.Added(component);
			return component;
		}

		/// <summary>
		/// An active object of the scene by name; a "Parent/Child" path walks the hierarchy upwards.
		/// </summary>
		public static GameObject Find(string name) {
			return Engine.Find(name);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;

		public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken;
		internal bool started;

		public void StartCoroutine(IEnumerator routine) {
			Engine.StartCoroutine(this, routine);
		}
	}

	public class Transform : Component, IEnumerable {
		readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localScale = Vector3.one;
		public Vector3 localPosition;

		internal Transform() {
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
			}
		}

		public void SetSiblingIndex(int index) {
			parentTransform.children.Remove(this);
			parentTransform.children.Insert(index, this);
		}

		public IEnumerator GetEnumerator() {
			return children.ToArray().GetEnumerator();
		}
	}

	public struct Vector2 {
		public float x;
		public float y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 one { get { return new Vector2(1f, 1f); } }

		public static implicit operator Vector3(Vector2 v) {
			return new Vector3(v.x, v.y, 0f);
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
	}

	public class Texture : Object {
		public int width;
		public int height;
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public static class Resources {
		/// <summary>
		/// The prefab that the host registered under the path, or null.
		/// </summary>
		public static Object Load(string path) {
			return Engine.Asset(path);
		}

		/// <summary>
		/// The art is missing here: a texture is a blank placeholder named after the path's last part,
		/// and null where that part is empty (an empty slot).
		/// </summary>
		public static T Load<T>(string path) where T : Object {
			if (!typeof(Texture).IsAssignableFrom(typeof(T))) {
				return Load(path) as T;
			}
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (name.Length == 0) {
				return null;
			}
			return new Texture2D(1, 1) { name = name } as T;
		}
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// Done at the end of the frame, as in the engine.
		/// </summary>
		public static void LoadLevel(string name) {
			Engine.LoadLevel(name);
		}

		public static AsyncOperation LoadLevelAsync(string name) {
			return Engine.LoadLevel(name);
		}

		public static void OpenURL(string url) {
			Console.WriteLine("open " + url);
			Engine.OpenedURLs.Add(url);
		}
	}

	public class AsyncOperation {
		public bool isDone { get; internal set; }
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Player settings, kept in memory.
	/// </summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) {
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue) {
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			ints[key] = value;
		}

		public static void Save() {
		}

		public static void DeleteAll() {
			ints.Clear();
		}
	}

	public static class AudioListener {
		public static bool pause;
	}

	/// <summary>
	/// No sound device here: Play does nothing.
	/// </summary>
	public class AudioSource : Behaviour {
		public void Play() {
		}
	}

	/// <summary>
	/// No device here: the activity indicator is not drawn.
	/// </summary>
	public static class Handheld {
		public static void StartActivityIndicator() {
		}

		public static void StopActivityIndicator() {
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// Reads a file:// URL at once; its texture is sized from the PNG header (IHDR width, height).
	/// </summary>
	public class WWW {
		public readonly Texture2D texture;

		public WWW(string url) {
			byte[] header = new byte[24];
			using (FileStream file = File.OpenRead(url.Substring("file://".Length))) {
				file.ReadExactly(header, 0, header.Length);
			}
			texture = new Texture2D(BigEndian(header, 16), BigEndian(header, 20));
		}

		/// <summary>
		/// Nothing to release: the file is read and closed at once.
		/// </summary>
		public void Dispose() {
		}

		static int BigEndian(byte[] bytes, int at) {
			return bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3];
		}
	}

	public class BoxCollider : Component {
		public Vector3 size;
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static void InitState(int seed) {
			random = new System.Random(seed);
		}

		/// <summary>
		/// An int from min to max, max excluded.
		/// </summary>
		public static int Range(int min, int max) {
			return random.Next(min, max);
		}
	}
}
