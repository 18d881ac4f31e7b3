/*
 * Pauses or resumes all game audio from a button and shows a matching texture. The saved choice is
 * read from the PlayerPrefs key "Audio" at start (default 1, meaning on), and 1 or 0 is written
 * back after each click.
 */
using UnityEngine;


public class AudioButtonController : MonoBehaviour {
	UIButton	btnSound;
	public Texture	textureAudioOn;
	public Texture	textureAudioOff;

	void bindUI() {
		btnSound = GetComponent<UIButton>();
	}
	
	void loadAudio(bool isSoundOn) {
		if (isSoundOn) {
			AudioListener.pause = false;
			btnSound.GetComponent<UITexture>().mainTexture = textureAudioOff;
		} else {
			AudioListener.pause = true;
			btnSound.GetComponent<UITexture>().mainTexture = textureAudioOn;
		}
	}

	void Start () {
		bindUI();
		bool isSoundOn = PlayerPrefs.GetInt("Audio", 1) > 0;
		loadAudio(isSoundOn);
		btnSound.onClick.Add(new EventDelegate(delegate() {
			// The closure captures isSoundOn, so each click flips the value left by the previous
			// click.
			if (isSoundOn)
			{
				AudioListener.pause = true;
				isSoundOn = false;
				
			}
			else
			{
				AudioListener.pause = false;
				isSoundOn = true;
			}
			
			loadAudio(isSoundOn);
			PlayerPrefs.SetInt("Audio", isSoundOn ? 1 : 0);
		}));
	}

}
