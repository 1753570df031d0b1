/*
 * Applies the stored sound setting in the menu, reading the same PlayerPrefs key as SoundOnOff: 0,
 * also the default, mutes the SoundManager source and hides the button sound object.
 */
using UnityEngine;
using UnityEngine.UI;



public class SoundOnOffMenu : MonoBehaviour {

	public GameObject ButtonSoundManager;
	public GameObject SoundManager;

	public AudioSource SoundM;
	private int soundSetting;

	
	// Use this for initialization
	void Start () {
		SoundManager = GameObject.Find ("SoundManager");
		SoundM = SoundManager.GetComponent<AudioSource> ();

		 
		soundSetting = PlayerPrefs.GetInt ("sound", soundSetting);
		if (soundSetting == 0) {
            ButtonSoundManager.SetActive (false);
            SoundM.mute = true;
		} else {
			ButtonSoundManager.SetActive (true);

			SoundM.mute = false;
		}
		

	}


}
