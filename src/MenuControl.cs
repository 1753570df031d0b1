/*
 * Calls QuestionGen.LoadHints at Start and copies QuestionGen._nrHint into the static nrHintMenu;
 * Play requests MainGame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuControl : MonoBehaviour {

	public static int nrHintMenu;

	void Start ()
	{
		QuestionGen.LoadHints ();
		nrHintMenu = QuestionGen._nrHint;
	}

	public void Play ()
	{
		SceneManager.LoadScene ("MainGame");
	}

}
