/*
 * On Start plays one randomly chosen sound through the shared source; needs a non-empty sounds
 * array.
 */
using UnityEngine;

public class SoundManagerScript : MonoBehaviour {

    [SerializeField]
    Sound[] sounds;
	public GameObject SoundManager;

	public AudioSource Aud;
	// Use this for initialization
	void Start ()
    {
		
        int x = Random.Range(0, sounds.Length);

		sounds [x].SetSource (Aud);
        sounds[x].Play();


	}
	

}
