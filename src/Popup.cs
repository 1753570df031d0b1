/*
 * Handles the out-of-hints popup: a rewarded video ad, when one is ready, earns two hints that are
 * saved at once; otherwise a notice image flashes for about two seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class Popup : MonoBehaviour {

	public GameObject AdPopUp;
	public GameObject GameManager;
	public GameObject NoAdObj;

	public Image WindowDisplay;
	public Image NoAd;

	public Text HintNr;

	public Button Close;
	public Button WatchAd;

	public void ClosePopUp ()
	{
		AdPopUp.SetActive (false);
	}

	public void ShowRewardedAd ()
	{
		if (Advertisement.IsReady ("rewardedVideo"))
		{
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show ("rewardedVideo", options);
			// The popup closes as soon as the ad starts; the reward arrives later through
			// HandleShowResult.
			AdPopUp.SetActive (false);
		} 
		else 
		{
			StartCoroutine (FlashImage ());
		}
	}

	IEnumerator FlashImage ()
	{
		NoAdObj.SetActive (true);
		NoAd.CrossFadeAlpha (250, 1, true);
		yield return new WaitForSeconds (1f);
		NoAd.CrossFadeAlpha (1, 1, true);
		yield return new WaitForSeconds (1f);
		NoAdObj.SetActive (false);
	}

	private void HandleShowResult (ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			QuestionGen.nrHint += 2;
			HintNr.text = QuestionGen.nrHint.ToString ();
			QuestionGen.Save ();
			break;

		// Skipped and failed views give nothing.
		case ShowResult.Skipped:
			break;

		case ShowResult.Failed:
			break;
		}
	}

}
