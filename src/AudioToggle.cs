using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[Serializable]
public class AudioToggle : MonoBehaviour {

	GameObject audioref;
	GameObject menuaudioref;

	/// <summary>
	/// PlayerPrefs gives 0 when the key has never been saved, so sound starts muted until the
	/// toggle has been set once.
	/// </summary>
	int icontoggle; // icontoggle's value is directly linked to the volume of the sound - does not actually toggle the icon, it's directly set in switchicon
	public GameObject soundtoggle;
	public Sprite on;
	public Sprite off;
	public AudioClip clicksound;

	void Start () {
		// get audio references
		audioref = GameObject.Find("Audio");
		menuaudioref = GameObject.Find("MainMenuAudio"); 

		// set toggle value
		icontoggle = PlayerPrefs.GetInt("audiotoggle");

		AudioSource audiotoggle = audioref.GetComponent<AudioSource>(); // get audio references
		Image buttonimage; // button references

		// Only the "Audio" source is set here; the menu music keeps whatever volume it already had
		// until switchicon is used.
		if (icontoggle != 0) { // set the volume/state based on the preferences
			audiotoggle.volume = 1;
			buttonimage = soundtoggle.GetComponent<Image>();
			buttonimage.sprite = on;
		}
		else{
			audiotoggle.volume = 0;
			buttonimage = soundtoggle.GetComponent<Image>();
			buttonimage.sprite = off;
		}
	}

	public void switchicon(){ // called via on/off button, and sets the audio and icon state
		AudioSource audiotoggle = audioref.GetComponent<AudioSource> ();
		AudioSource menuaudioscript = menuaudioref.GetComponent<AudioSource> ();

		Image buttonimage;

		// Only 0 and 1 are handled; any other saved value makes this button do nothing.
		if(icontoggle == 1){
			icontoggle = 0;

			PlayerPrefs.SetInt ("audiotoggle", 0);

			audiotoggle.volume = 0;
			menuaudioscript.volume = 0;

			Debug.Log (icontoggle);

			buttonimage = soundtoggle.GetComponent<Image>();
			buttonimage.sprite = off;
		}
		else if(icontoggle == 0){
			icontoggle = 1;
			audiotoggle.volume = 1;
			menuaudioscript.volume = 1;
			Debug.Log (icontoggle);

			PlayerPrefs.SetInt ("audiotoggle", 1);

			buttonimage = soundtoggle.GetComponent<Image>();
			buttonimage.sprite = on;

			// click sound only when re-enabling (annoying otherwise)
			GameObject playerAudio = GameObject.Find ("Audio");
			AudioSource playref = playerAudio.GetComponent<AudioSource> ();
			playref.PlayOneShot (clicksound, 1);
		}
	}
}
