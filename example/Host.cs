// The engine's part that takes the player's input and draws the screen: a typed line taps a button
// on screen, loads a scene or plays a Chartboost video, and the screen is printed as text.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ChartboostSDK;
using UnityEngine;

public static class Host {
	/// <summary>
	/// Loads the scene and runs its scripts until nothing waits.
	/// </summary>
	public static void Open(string scene) {
		Application.LoadLevel(scene);
		Engine.Run();
	}

	/// <summary>
	/// A button's name or Parent/Child path taps it; "load SCENE" loads a scene; "chartboost" plays a
	/// Chartboost rewarded video. The frames then run until nothing waits. Returns what is to be said,
	/// or null.
	/// </summary>
	public static string Command(string line) {
		if (line.StartsWith("load ")) {
			Open(line.Substring("load ".Length));
			return null;
		}
		if (line == "chartboost") {
			Chartboost.showRewardedVideo(CBLocation.Default);
			Engine.Run();
			return null;
		}
		GameObject go = GameObject.Find(line);
		UIButton button = go != null ? go.GetComponent<UIButton>() : null;
		if (button == null) {
			return line + " is not on screen";
		}
		button.OnClick();
		Engine.Run();
		return null;
	}

	/// <summary>
	/// What is on screen, which is what is active: the labels, the character, the grids (a locked
	/// item marked *), the URLs opened and the buttons that can be typed.
	/// </summary>
	public static string Screen() {
		StringBuilder screen = new StringBuilder();
		screen.AppendLine("== " + Application.loadedLevelName);
		foreach (UILabel label in Object.FindObjectsOfType<UILabel>()) {
			screen.AppendLine(NameOf(label) + ": " + label.text);
		}
		foreach (PlayerController player in Object.FindObjectsOfType<PlayerController>().Where(player => !InGrid(player))) {
			screen.AppendLine(NameOf(player) + ": hair " + Part(player.toc) + ", skirt " + Part(player.ao) + ", shoes " + Part(player.giay)
				+ ", earring " + Part(player.kinh) + ", hat " + Part(player.mu) + ", mouth " + Part(player.rau) + ", item " + Part(player.vatpham)
				+ ", body " + Part(player.body) + ", hand " + Part(player.hand));
		}
		foreach (UIGrid grid in Object.FindObjectsOfType<UIGrid>()) {
			screen.AppendLine(NameOf(grid) + ": " + string.Join(" ", grid.GetChildList().Select(Cell)));
		}
		foreach (string url in Engine.OpenedURLs) {
			screen.AppendLine("opened " + url);
		}
		IEnumerable<UIButton> buttons = Object.FindObjectsOfType<UIButton>().Where(button => !InGrid(button));
		screen.AppendLine("buttons: " + string.Join(" ", buttons.Select(Button)));
		return screen.ToString();
	}

	static bool InGrid(Component component) {
		return component.transform.parent != null && component.transform.parent.GetComponent<UIGrid>() != null;
	}

	static string Part(UITexture part) {
		return part.mainTexture != null ? part.mainTexture.name : "-";
	}

	/// <summary>
	/// A grid's item, with * where its lock badge shows; a picture with its size.
	/// </summary>
	static string Cell(Transform cell) {
		ItemController item = cell.GetComponent<ItemController>();
		PlayerController player = cell.GetComponent<PlayerController>();
		UITexture badge = item != null ? item.lock_item : player != null ? player.lock_item : null;
		if (badge != null) {
			return cell.name + (badge.gameObject.activeSelf ? "*" : "");
		}
		UITexture picture = cell.GetComponent<UITexture>();
		return cell.name + " " + picture.width + "x" + picture.height;
	}

	static string Button(UIButton button) {
		UITexture icon = button.GetComponent<UITexture>();
		return NameOf(button) + (icon != null && icon.mainTexture != null ? "[" + icon.mainTexture.name + "]" : "");
	}

	/// <summary>
	/// The object's name, or its whole path where another object on screen has that name.
	/// </summary>
	static string NameOf(Component component) {
		if (Object.FindObjectsOfType<Transform>().Count(other => other.name == component.name) == 1) {
			return component.name;
		}
		string path = component.name;
		for (Transform parent = component.transform.parent; parent != null; parent = parent.parent) {
			path = parent.name + "/" + path;
		}
		return path;
	}
}
