/*
 * Keeps the first instance alive across scene loads and destroys any later duplicate, such as one
 * from a reloaded scene.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour {

	public static DontDestroy Control;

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
