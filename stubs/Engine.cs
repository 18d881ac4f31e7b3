// Stand-in for the Unity engine's player loop: runs the scripts as the engine does (Awake when an
// object is first active, Start before its first frame, OnDestroy when destroyed), advances the
// coroutines once a frame on a virtual clock and loads levels at the end of the frame. The host
// (example/) registers the builders of the scenes and prefabs here and calls Run after each input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		const float FRAME_SECONDS = 0.05f;
		/// <summary>
		/// Run stops after 10000 frames of 0.05 virtual seconds, 500 seconds in all, and the clock
		/// moves only inside Run, unlike Unity, which keeps running frames in real time.
		/// </summary>
		const int MAX_FRAMES = 10000;

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
		static readonly Dictionary<string, GameObject> assets = new Dictionary<string, GameObject>();
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> toAwake = new List<MonoBehaviour>();
		static readonly List<Routine> routines = new List<Routine>();
		static int building;
		static bool buildingAsset;
		static string levelToLoad;
		static AsyncOperation loading;
		static float time;

		public static readonly List<string> OpenedURLs = new List<string>();

		class Routine {
			public MonoBehaviour owner;
			public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public object wait;
			public float until;
		}

		public static void RegisterScene(string name, Action builder) {
			scenes[name] = builder;
		}

		public static void RegisterPrefab(string path, Func<GameObject> builder) {
			prefabs[path] = builder;
		}

		/// <summary>
		/// Runs frames until no script waits: no Start due, no coroutine and no level load (bounded).
		/// </summary>
		public static void Run() {
			for (int frame = 0; frame < MAX_FRAMES && (levelToLoad != null || routines.Count > 0 || Unstarted().Any()); frame++) {
				Frame();
			}
		}

		/// <summary>
		/// Destroys every object, kept ones too, and drops what waits: a fresh engine for a test.
		/// </summary>
		public static void Reset() {
			foreach (GameObject go in objects.ToArray()) {
				if (!go.destroyed && go.transform.parent == null) {
					Destroy(go);
				}
			}
			routines.Clear();
			levelToLoad = null;
			loading = null;
			time = 0f;
			OpenedURLs.Clear();
			Application.loadedLevelName = null;
		}

		static void Frame() {
			foreach (MonoBehaviour behaviour in Unstarted().ToList()) {
				if (behaviour.isActiveAndEnabled && !behaviour.started) {
					behaviour.started = true;
					Invoke(behaviour, "Start");
				}
			}
			time += FRAME_SECONDS;
			foreach (Routine routine in routines.ToArray()) {
				if (routine.owner.gameObject.destroyed || !routine.owner.gameObject.activeInHierarchy) {
					routines.Remove(routine);
				} else if (Ready(routine)) {
					Step(routine);
				}
			}
			if (levelToLoad != null) {
				LoadLevelNow();
			}
		}

		static IEnumerable<MonoBehaviour> Unstarted() {
			return FindObjectsOfType<MonoBehaviour>().Where(behaviour => behaviour.awoken && !behaviour.started && behaviour.enabled);
		}

		internal static AsyncOperation LoadLevel(string name) {
			if (!scenes.ContainsKey(name)) {
				Debug.Log("Level '" + name + "' couldn't be loaded: no scene of that name");
				return new AsyncOperation { isDone = true };
			}
			levelToLoad = name;
			loading = new AsyncOperation();
			return loading;
		}

		static void LoadLevelNow() {
			string level = levelToLoad;
			levelToLoad = null;
			foreach (GameObject go in objects.ToArray()) {
				if (!go.destroyed && !go.kept && go.transform.parent == null) {
					Destroy(go);
				}
			}
			Application.loadedLevelName = level;
			Build(scenes[level]);
			loading.isDone = true;
		}

		/// <summary>
		/// Runs a builder of the host; the behaviours that it adds wake once it is done, as they do
		/// once a scene is loaded or a prefab copied.
		/// </summary>
		static void Build(Action builder) {
			building++;
			builder();
			building--;
			while (building == 0 && toAwake.Count > 0) {
				MonoBehaviour behaviour = toAwake[0];
				toAwake.RemoveAt(0);
				if (behaviour.gameObject.activeInHierarchy) {
					Awake(behaviour);
				}
			}
		}

		internal static Object Asset(string path) {
			GameObject asset;
			Func<GameObject> builder;
			if (!assets.TryGetValue(path, out asset) && prefabs.TryGetValue(path, out builder)) {
				buildingAsset = true;
				asset = builder();
				buildingAsset = false;
				asset.prefab = builder;
				assets[path] = asset;
			}
			return asset;
		}

		/// <summary>
		/// A copy here is the prefab builder run again, not a clone of the original as it now
		/// stands as in Unity. Changes made to the original are not carried over, and an object
		/// without a builder cannot be copied.
		/// </summary>
		internal static GameObject Instantiate(GameObject original) {
			GameObject copy = null;
			Build(() => copy = original.prefab());
			copy.name = original.name + "(Clone)";
			return copy;
		}

		internal static void Created(GameObject go) {
			if (buildingAsset) {
				go.asset = true;
			} else {
				objects.Add(go);
			}
		}

		internal static void Added(Component component) {
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour == null || behaviour.gameObject.asset) {
				return;
			}
			if (building > 0) {
				toAwake.Add(behaviour);
			} else if (behaviour.gameObject.activeInHierarchy) {
				Awake(behaviour);
			}
		}

		internal static void Activated(GameObject go) {
			if (building > 0 || go.asset || !go.activeInHierarchy) {
				return;
			}
			foreach (Component component in go.components.ToArray()) {
				MonoBehaviour behaviour = component as MonoBehaviour;
				if (behaviour != null && !behaviour.awoken) {
					Awake(behaviour);
				}
			}
			foreach (Transform child in go.transform) {
				Activated(child.gameObject);
			}
		}

		static void Awake(MonoBehaviour behaviour) {
			behaviour.awoken = true;
			Invoke(behaviour, "Awake");
		}

		/// <summary>
		/// Destruction takes effect at once, OnDestroy included, whereas Unity's Object.Destroy
		/// waits until the end of the current frame.
		/// </summary>
		internal static void Destroy(GameObject go) {
			foreach (Transform child in go.transform) {
				Destroy(child.gameObject);
			}
			go.transform.parent = null;
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component component in go.components) {
				MonoBehaviour behaviour = component as MonoBehaviour;
				if (behaviour != null && behaviour.awoken) {
					Invoke(behaviour, "OnDestroy");
				}
			}
		}

		internal static GameObject Find(string path) {
			string[] names = path.Split('/');
			foreach (GameObject go in objects) {
				if (go.activeInHierarchy && Matches(go.transform, names)) {
					return go;
				}
			}
			return null;
		}

		static bool Matches(Transform transform, string[] names) {
			for (int i = names.Length - 1; i >= 0; i--) {
				if (transform == null || transform.name != names[i]) {
					return false;
				}
				transform = transform.parent;
			}
			return true;
		}

		internal static T[] FindObjectsOfType<T>() where T : Component {
			return objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();
		}

		/// <summary>
		/// Runs the routine up to its first yield at once, as the engine does.
		/// </summary>
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator enumerator) {
			Routine routine = new Routine { owner = owner };
			routine.stack.Push(enumerator);
			routines.Add(routine);
			Step(routine);
		}

		static void Step(Routine routine) {
			while (routine.stack.Count > 0) {
				IEnumerator top = routine.stack.Peek();
				if (!top.MoveNext()) {
					routine.stack.Pop();
					continue;
				}
				if (top.Current is IEnumerator nested) {
					routine.stack.Push(nested);
					continue;
				}
				// Any yielded value other than WaitForSeconds or AsyncOperation resumes on the
				// next frame; Unity resumes WaitForEndOfFrame later in the same frame.
				routine.wait = top.Current;
				WaitForSeconds seconds = top.Current as WaitForSeconds;
				routine.until = time + (seconds != null ? seconds.seconds : 0f);
				return;
			}
			routines.Remove(routine);
		}

		static bool Ready(Routine routine) {
			AsyncOperation operation = routine.wait as AsyncOperation;
			return operation != null ? operation.isDone : time >= routine.until;
		}

		static void Invoke(MonoBehaviour behaviour, string message) {
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method != null) {
				method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}
	}
}
