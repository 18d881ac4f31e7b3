using UnityEngine;

public class RateButtonController:MonoBehaviour  {

	UIButton btnRate;
    AudioSource audioSource;

	// Use this for initialization
	 void Start () {

        // Character 3 is unlocked on the tap itself, before the store page opens, and nothing from
        // the store is awaited.
        audioSource = this.GetComponent<AudioSource>();
		btnRate = this.GetComponent<UIButton>();
		btnRate.onClick.Add( new EventDelegate( () => {
            audioSource.Play();


            UserData.Instance.ForceUnlockChar( 3 );
            Application.OpenURL(Constants.RATE_APP);
		}));
	}

	// Update is called once per frame
	void Update () {
	
	}

}
