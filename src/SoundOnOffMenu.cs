using UnityEngine;
using UnityEngine.UI;



public class SoundOnOffMenu : MonoBehaviour {

	public GameObject ButtonSoundManager;
	public GameObject SoundManager;

	public AudioSource SoundM;
	private int i;

	
	// Use this for initialization
	void Start () {
		SoundManager = GameObject.Find ("SoundManager");
		SoundM = SoundManager.GetComponent<AudioSource> ();

		 
		i = PlayerPrefs.GetInt ("sound", i);
		if (i == 0) {
            ButtonSoundManager.SetActive (false);
            SoundM.mute = true;
		} else {
			ButtonSoundManager.SetActive (true);

			SoundM.mute = false;
		}
		

	}


}
