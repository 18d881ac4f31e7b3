// Stand-in for NGUI, the interface kit: a small working replacement of the members that the game's
// scripts, the example host and the tests call. A tap on a button is UIButton.OnClick; a grid
// orders its children and lays them out in rows. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EventDelegate {
	public delegate void Callback();

	readonly Callback callback;

	public EventDelegate(Callback call) {
		callback = call;
	}

	public void Execute() {
		callback();
	}

	/// <summary>
	/// Runs each in order. It goes by index, so a callback may clear or add to this very list.
	/// </summary>
	public static void Execute(List<EventDelegate> list) {
		for (int i = 0; i < list.Count; i++) {
			list[i].Execute();
		}
	}
}

public class UIButton : MonoBehaviour {
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public Color hover;
	public Color pressed;
	public Color disabledColor;
	public Color defaultColor;

	public void OnClick() {
		EventDelegate.Execute(onClick);
	}
}

public class UITexture : MonoBehaviour {
	public Texture mainTexture;
	public int width;
	public int height;

	public void MarkAsChanged() {
	}
}

public class UILabel : MonoBehaviour {
	public string text;
}

public class UIPanel : MonoBehaviour {
}

public class UIScrollView : MonoBehaviour {
}

public class UIDragScrollView : MonoBehaviour {
	public UIScrollView scrollView;
}

public class UIGrid : MonoBehaviour {
	public enum Sorting { None, Custom }

	const float CELL = 100f;
	const int PER_LINE = 4;

	public Sorting sorting;
	public Comparison<Transform> onCustomSort;

	public void AddChild(Transform child) {
		child.parent = transform;
	}

	public List<Transform> GetChildList() {
		return transform.Cast<Transform>().ToList();
	}

	/// <summary>
	/// Orders the children (a stable sort by onCustomSort when sorting is Custom) and lays them out
	/// in rows.
	/// </summary>
	public void Reposition() {
		List<Transform> children = GetChildList();
		if (sorting == Sorting.Custom && onCustomSort != null) {
			children = children.OrderBy(child => child, Comparer<Transform>.Create(onCustomSort)).ToList();
		}
		for (int i = 0; i < children.Count; i++) {
			children[i].SetSiblingIndex(i);
			children[i].localPosition = new Vector3(i % PER_LINE * CELL, -(i / PER_LINE) * CELL, 0f);
		}
	}
}
