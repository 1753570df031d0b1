/*
 * Sound toggle for the game scene: mutes or unmutes the SoundManager object's source and enables
 * or disables two sound objects, storing the choice in PlayerPrefs under "sound", 1 for on and 0
 * for muted.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundOnOff : MonoBehaviour {

	public GameObject ButtonSoundManager;
	public GameObject SoundManager;
    public GameObject CorrectAnswerSound;
	public Image SoundControl;
	public Sprite on;
	public Sprite off;
	private int soundSetting;

	public static bool currentSoundState = true;
	public AudioSource SoundM;

	// Use this for initialization
	void Start () {
		SoundManager = GameObject.Find ("SoundManager");
		SoundM = SoundManager.GetComponent<AudioSource> ();

		soundSetting = PlayerPrefs.GetInt ("sound", soundSetting);
		// The state is set inverted because SetSound flips it: stored 1 gives false, which
		// SetSound turns into sound on. With no key, the default 0 leaves sound muted.
		if (soundSetting == 0) {
			currentSoundState = true;
		} else {
			currentSoundState = false;
		}
		SetSound ();

	}

	public void SetSound () {

		if(currentSoundState)
		{
			SoundControl.sprite = off;
			ButtonSoundManager.SetActive (false);
            CorrectAnswerSound.SetActive(false);
			SoundM.mute = true;
			currentSoundState = false;
		}
		else
		{
			SoundControl.sprite = on;
			ButtonSoundManager.SetActive (true);
            CorrectAnswerSound.SetActive(true);
            SoundM.mute = false;
			currentSoundState = true;
		}
		Save ();
	}

	private void Save () {
		if (currentSoundState) {
			soundSetting = 1;
		} else {

			soundSetting = 0;
		}
		PlayerPrefs.SetInt ("sound", soundSetting);
		PlayerPrefs.Save ();
	}



}
