/*
 * Shows a like button until it is pressed, then on a later Start grants a one-time six-hint bonus;
 * both flags persist in the hint file.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FBLike : MonoBehaviour {
	
	public GameObject LikeButton;

	public static bool usedFB = false;
	public static bool usedFBBonus;

	public Image FBBonus;

	void Start ()
	{
		QuestionGen.LoadHints ();
		if (!usedFB) {
			LikeButton.SetActive (true);
		} 
		else if (!usedFBBonus) 
		{
			// The bonus is added to the pending count just loaded, e.g. 4 becomes 10.
			MenuControl.nrHintMenu = QuestionGen._nrHint;
			MenuControl.nrHintMenu += 6;
			usedFBBonus = true;
			QuestionGen.SaveHints ();
			StartCoroutine (ShowBonusFB ());
		}
	}

	IEnumerator ShowBonusFB ()
	{
		FBBonus.CrossFadeAlpha (255, 1, false);
		yield return new WaitForSeconds (1f);
		FBBonus.CrossFadeAlpha (0, 1, false);
	}

	public void GoToFB ()
	{
		Application.OpenURL ("https://www.facebook.com/000000000000000");
		LikeButton.SetActive (false);
		usedFB = true;
		QuestionGen.SaveHints ();
	}

}
