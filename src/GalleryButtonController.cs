using UnityEngine;

public class GalleryButtonController : MonoBehaviour {

	UIButton	btnGallery;
	void Start () {
		btnGallery = GetComponent<UIButton>();
		btnGallery.onClick.Add(new EventDelegate(delegate() {
			// The scene name is a literal and must match a scene in the build settings.
			Application.LoadLevel("GalleryScene");
		}));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
