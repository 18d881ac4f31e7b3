using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh engine: no scene, no PlayerPrefs, the store unpaid, the rate
/// counter at 0. Then it drives the example's own calls: open a scene, tap, read the screen.
/// </summary>
public abstract class Play {
	protected Play() {
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		Store.paid = false;
		RateHelper.Instance.count = 0;
		AudioListener.pause = false;
		UnityEngine.Random.InitState(1);
		Scenes.Register();
	}

	protected static void Open(string scene) {
		Host.Open(scene);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	protected static void Tap(string name) {
		Assert.Null(Host.Command(name));
	}

	protected static T Find<T>(string name) {
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static bool OnScreen(string name) {
		return GameObject.Find(name) != null;
	}

	protected static string Worn(string part) {
		return Find<UITexture>("player/" + part).mainTexture.TryGetName();
	}

	/// <summary>
	/// The grid's items in order, a locked one marked *, as the screen prints them.
	/// </summary>
	protected static string Grid(string grid) {
		foreach (string line in Host.Screen().Split('\n')) {
			if (line.StartsWith(grid + ": ")) {
				return line.Substring(grid.Length + 2);
			}
		}
		return null;
	}
}
