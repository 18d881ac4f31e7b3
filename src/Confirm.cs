using UnityEngine;

public class Confirm : MonoBehaviour {

	public UIButton btnYes;

	public UIButton btnNo;

	// Use this for initialization
	void Start () {
	
		// Yes opens the gallery; No only animates the dialog away.
		btnYes.onClick.Add (new EventDelegate (delegate() {

			Application.LoadLevel("GalleryScene");
		}));

		btnNo.onClick.Add (new EventDelegate (delegate() {

			GetComponent<GEAnim>().MoveOut();
		}));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
