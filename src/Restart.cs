/*
 * At game end, records the run in the end-game file, sets the menu's hint count for the next game
 * and deletes the progress save so the quiz starts over.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using UnityEngine.SceneManagement;
using System.Runtime.Serialization.Formatters.Binary;

public class Restart : MonoBehaviour {
	public static int endHint;
	public static int endGameCount;

	void Start ()
	{
		LoadEnd ();
		// E.g. 5 hints left gives 5 + 50 - 3 = 52.
		endHint = QuestionGen.nrHint + 50 - 3;
		SaveEnd ();

		// Loads the hint file first so the FBLike flags are kept when it is rewritten.
		QuestionGen.LoadHints ();
		MenuControl.nrHintMenu = endHint;
		QuestionGen.SaveHints ();

        File.Delete(Application.persistentDataPath + "/luxxx.clf");
	}

	public void Delete ()
	{
		SceneManager.LoadScene ("Menu");
	}

	public static void SaveEnd ()
	{

		BinaryFormatter bf = new BinaryFormatter ();
		FileStream file = File.Create (Application.persistentDataPath + "/asdww.clf");

		EndGameData endGameData = new EndGameData ();
		// The stored count is one more than the one loaded.
		endGameData.endGameCount = (endGameCount + 1);
		endGameData.endHint = endHint;
		bf.Serialize (file, endGameData);

		file.Close ();
	}

	public static void LoadEnd ()
	{

		if (File.Exists (Application.persistentDataPath + "/asdww.clf"))
		{
			BinaryFormatter bf = new BinaryFormatter ();
			FileStream file = File.Open (Application.persistentDataPath + "/asdww.clf", FileMode.Open);
			EndGameData endGameData = (EndGameData)bf.Deserialize (file);

			endHint = endGameData.endHint;
			endGameCount = endGameData.endGameCount;
			file.Close ();

		}

	}

}
