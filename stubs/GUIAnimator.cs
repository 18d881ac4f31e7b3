// Stand-in for GUI Animator (GEAnim, GEAnimSystem): the animations end at once. MoveIn leaves the
// object as it is, on screen while it is active; MoveOut runs AnimOutCallback, then deactivates the
// object, so what is on screen is what is active.
using System;
using UnityEngine;

public enum eGUIMove { SelfAndChildren }

public class GEAnim : MonoBehaviour {
	public Action AnimOutCallback;

	public void MoveIn() {
	}

	public void MoveIn(eGUIMove move) {
	}

	public void MoveOut() {
		if (AnimOutCallback != null) {
			AnimOutCallback();
		}
		gameObject.SetActive(false);
	}
}

public class GEAnimSystem {
	public static readonly GEAnimSystem Instance = new GEAnimSystem();

	public bool m_TestMoveIn;
	public bool m_TestMoveOut;
}
