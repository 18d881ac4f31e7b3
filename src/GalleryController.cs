/*
 * Fills a scrolling grid with the PNG files found in the device camera folder, listed in the
 * reverse of the order Directory.GetFiles returns. Each file becomes a UITexture with a
 * BoxCollider, and a LoadImage coroutine fills in the picture and its size later. The back button
 * animates the UI out and loads the main scene after one second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class GalleryController : MonoBehaviour {

	public UIGrid grid;

	public UIScrollView scroll;

	public UIButton btnBack;

	// Use this for initialization
	void Awake() {

		if(GEAnimSystem.Instance.m_TestMoveIn) {
			GEAnimSystem.Instance.m_TestMoveIn = false;
		}
		
		if(GEAnimSystem.Instance.m_TestMoveOut) {
			GEAnimSystem.Instance.m_TestMoveOut = false;
		}

        // The RateHelper counter is reset to zero in both Awake and Start.
        RateHelper.Instance.count = 0;
	}

	void Start () {
	
        RateHelper.Instance.count = 0;


        btnBack.onClick.Add(new EventDelegate(delegate() {

            StartCoroutine(switchScene(Constants.SCENE_MAIN));
        }));
		string path = "/sdcard/DCIM/Camera/";
		

		// If the folder is missing, the grid stays empty, but the back button and the grid still
		// animate in.
		if(Directory.Exists(path)) {

			Debug.Log(path);
		
			var fileList = Directory.GetFiles(path);

			var lst = new List<string>();
			
			lst.AddRange(fileList);

			lst.Reverse();

			foreach(string s in lst) {

				// Contains matches ".png" anywhere in the path and is case-sensitive, so files
				// ending in ".PNG" are skipped.
				if(s.Contains(".png")) {

					GameObject item = new GameObject("Item");

					UITexture texture = item.AddComponent<UITexture>();

					BoxCollider collider = item.AddComponent<BoxCollider>();

					// The texture is empty until the coroutine finishes, and only then does the
					// item get its real size.
					StartCoroutine(LoadImage(s, texture, collider));

					UIDragScrollView scrollView = item.AddComponent<UIDragScrollView>();

					scrollView.scrollView = scroll;

					grid.AddChild(item.transform);

					item.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
				}
			}
		}



		
		btnBack.GetComponent<GEAnim>().MoveIn();
		
		grid.GetComponent<GEAnim>().MoveIn();
	}

	IEnumerator switchScene(string scene) {
		
		btnBack.GetComponent<GEAnim> ().AnimOutCallback = delegate() {

			btnBack.gameObject.SetActive(false);
			
		};

		btnBack.GetComponent<GEAnim>().MoveOut();
		
		grid.GetComponent<GEAnim>().MoveOut();
		
		yield return new WaitForSeconds(1);
		
		Application.LoadLevel(scene);
	}

	IEnumerator LoadImage(string path, UITexture texture, BoxCollider collider){

		WWW imageLoadPath = new WWW("file://" + path);

		yield return imageLoadPath;

		Texture2D t2D = imageLoadPath.texture;

		// The WWW request is disposed after its texture is read. The Texture2D stays assigned to
		// the UITexture.
		imageLoadPath.Dispose();

		texture.mainTexture = t2D;

		// The collider width is fixed at 1100 while its height follows the loaded image's height.
		collider.size = new Vector2(1100, t2D.height);

		texture.width = t2D.width;

		texture.height = t2D.height;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
