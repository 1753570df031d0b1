/*
 * Uses the same pattern for the sound object: the first instance survives scene loads, and later
 * duplicates destroy themselves.
 */
using UnityEngine;

public class DontDestroySound : MonoBehaviour {

    public static DontDestroySound Control;

	// Use this for initialization
	void Awake ()
	{
		if (Control == null)
		{
			DontDestroyOnLoad (gameObject);
			Control = this;
		}
		else if (Control != this)
		{
			Destroy(gameObject);
		}

	}

}
