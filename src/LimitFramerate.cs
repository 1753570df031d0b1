using UnityEngine;

public class LimitFramerate : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// targetFrameRate is ignored unless vSyncCount is 0.
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 25;

	}
}
