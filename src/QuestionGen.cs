/*
 * Runs the picture quiz, where each question has an answer and three pictures and each hint
 * reveals the next picture. Progress lives in static fields, so it survives the MainGame reload
 * that follows each correct answer, and it is written to a binary save file. On Start, saved
 * progress is loaded, pending hints from the separate hint file are merged in, and a question is
 * chosen; once every question is answered, the EndGame scene loads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

[System.Serializable]

public class Question
{
	public string answer;
	public Sprite p2;
	public Sprite p3;
	public Sprite p4;

}

public class QuestionGen : MonoBehaviour {

	public Question[] questions;

	/// <summary>
	/// Questions still to answer; static, and rebuilt from the full array on Load.
	/// </summary>
	static List<Question> unanswerdQuestions;

	/// <summary>
	/// Positions removed from the shrinking unanswered list, in answer order; its count is the
	/// number answered.
	/// </summary>
	public static List<int> unanswerdQuestionsIndex = new List<int>();

	Question currentQuestion;

	/// <summary>
	/// Position in unanswerdQuestions of the current question, or -1 when a new one must be drawn.
	/// </summary>
	public static int currentQuestionIndex;

	[SerializeField]
	private Image Poza1;
	public InputField playerAnswer;
	public Image Raspuns;
	public Sprite c;
	public Sprite g;

    public static int nrHint;
	public Text HintNrDisplay;

	public GameObject AdPopUp;

	public GameObject HintButton;

	public GameObject SoundManager;

	public Button Done;
	public Button HintButon;

	public static int pictureIndex;

	public Text Progress;

	bool answer;
	private Sprite[] spriteArray = new Sprite[3];

	public AudioSource AnswerSound;

	float timeDelayed = 1.5f;

	void Start () 
	{
		
		Load ();
		// On a first run the list is filled and the hint count starts at 3.
		if (unanswerdQuestions == null || unanswerdQuestions.Count == 0)
		{
			if((unanswerdQuestionsIndex.Count + 1) < questions.Count () )
            {
                unanswerdQuestions = questions.ToList<Question>();
                nrHint = 3;
			}
		}
		AddHints ();
		SetCurrentQuestion ();
		HintNrDisplay.text = nrHint.ToString ();
		Save ();
	}

	void SetCurrentQuestion ()
	{
		int nrQuestions = questions.Count ();

		// True once every question is answered, e.g. 20 answered of 20 gives 21 > 20.
		if ((unanswerdQuestionsIndex.Count + 1) > nrQuestions)
        {
			
			SceneManager.LoadScene ("EndGame");
			pictureIndex = 0;
			currentQuestionIndex = -1;
			unanswerdQuestionsIndex.Clear ();
			
		} 
		else
		{
			
			bool saveGame = true;

			Progress.text = (unanswerdQuestionsIndex.Count + 1).ToString () + "/ " + nrQuestions.ToString ();

			// A fresh question is drawn only here; saveGame false marks that draw for the bonus
			// check below.
			if (currentQuestionIndex == -1)
			{
				currentQuestionIndex = Random.Range (0, unanswerdQuestions.Count);
				saveGame = false;
			}

			currentQuestion = unanswerdQuestions [currentQuestionIndex];
			Poza1.sprite = currentQuestion.p2;
			spriteArray [0] = currentQuestion.p2;
			spriteArray [1] = currentQuestion.p3;
			spriteArray [2] = currentQuestion.p4;
			// Restores the picture already revealed by hints, so a reload keeps hint progress.
			Poza1.sprite = spriteArray [pictureIndex];

			if (pictureIndex == 2)
			{
				HintButton.SetActive (false);
			}

			// Grants two bonus hints when a fresh draw lands on every tenth question, e.g. 9
			// answered gives (9+1) % 10 == 0.
			if (!saveGame && (unanswerdQuestionsIndex.Count() +1) % 10 == 0)
			{
				nrHint += 2;
			}
		}

	}
	//RESULT IMAGE
	IEnumerator FlashImageG ()
	{
		Raspuns.CrossFadeAlpha (225, 1, true);
		yield return new WaitForSeconds (timeDelayed);
		Raspuns.CrossFadeAlpha (0, 1, true);

	}

	IEnumerator FlashImageR ()
	{
		Raspuns.CrossFadeAlpha (225, 1, true);
		AnswerSound.Play ();
		// Cleared before the reload so the next Start draws a new question.
		currentQuestionIndex = -1;
		yield return new WaitForSeconds (timeDelayed);
		Raspuns.CrossFadeAlpha (0, 1, true);
		yield return new WaitForSeconds (timeDelayed / 1.2f);
		// The remaining lines still run, so the save written here stores -1 and a restart also
		// draws a new question.
		SceneManager.LoadScene ("MainGame");
		HintButton.SetActive (true);
		Done.interactable = true;
		HintButon.interactable = true;
		Save ();
	}

	//CHECK ANSWER
	public void Check ()
	{
		
		if (string.Equals (playerAnswer.text, currentQuestion.answer, System.StringComparison.CurrentCultureIgnoreCase))
		{
			Raspuns.sprite = c;
			Done.interactable = false;
			HintButon.interactable = false;
			// Removing by reference and recording the position keeps the list and the saved
			// history in step.
			unanswerdQuestions.Remove (currentQuestion);
			unanswerdQuestionsIndex.Add (currentQuestionIndex);
			pictureIndex = 0;

			StartCoroutine (FlashImageR ());
		}


		else
		{
			Raspuns.sprite = g;
			StartCoroutine (FlashImageG ());
		}


	}

	public void Hint ()
	{
		if (nrHint>0)
		{
			
			nrHint--;
			HintNrDisplay.text = nrHint.ToString ();
			if (pictureIndex < 3) 
			{
				Poza1.sprite = spriteArray [pictureIndex + 1];
				// Moving from picture 1 to 2 reveals the last one, so the button hides.
				if (pictureIndex == 1) 
				{
					HintButton.SetActive (false);
				}
				pictureIndex++;

			} 

		} else {
			
			AdPopUp.SetActive (true);

		}
		Save ();
	}
	//LOAD MENU

	public void Back ()
	{
		Save ();
		SceneManager.LoadScene ("Menu");

	}

	//SAVE
	public static void Save ()
	{

		// Overwrites the progress file with the picture index, hints, current position and answer
		// history.
		BinaryFormatter bf = new BinaryFormatter ();
        
        FileStream file = File.Create (Application.persistentDataPath + "/luxxx.clf");
		Saves save = new Saves();
        
		save.i = pictureIndex;
        save.hint = nrHint;
		save.currentQuestionIndex = currentQuestionIndex;
		save.unanswerdQuestionIndex = unanswerdQuestionsIndex.ToArray();
        
        bf.Serialize (file, save);

        file.Close();
		
	}

	//LOAD
	public void Load ()
	{
		if (File.Exists (Application.persistentDataPath + "/luxxx.clf"))
		{
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/luxxx.clf", FileMode.Open);
            Saves save = (Saves)bf.Deserialize(file);
            
            pictureIndex = save.i;
            nrHint = save.hint;
            currentQuestionIndex = save.currentQuestionIndex;
            unanswerdQuestionsIndex = save.unanswerdQuestionIndex.ToList();
			
			unanswerdQuestions = questions.ToList<Question>();
			// Replays the removals in their original order; each stored position was taken from
			// the list as it stood then, so order matters.
			for(int k=0; k < unanswerdQuestionsIndex.Count(); k++)
			{
				unanswerdQuestions.RemoveAt(unanswerdQuestionsIndex[k]);
			}
            
            file.Close();

        }
	}

	void AddHints ()
	{
		// Pending hints from the hint file are moved into nrHint once, and the file is rewritten
		// with zero so they are not added again.
		if (File.Exists (Application.persistentDataPath + "/dsaaaa.clf"))
		{

			LoadHints ();
			nrHint += _nrHint;
			MenuControl.nrHintMenu = 0;
			_nrHint = 0;
			SaveHints ();

		}
	}

	public static void SaveHints ()
	{


		BinaryFormatter bf = new BinaryFormatter ();
		FileStream file = File.Create (Application.persistentDataPath + "/dsaaaa.clf");
		Counter numHint = new Counter ();


		// Writes the menu's hint count, not _nrHint, along with both FBLike flags.
		numHint.nrHintCt = MenuControl.nrHintMenu;
		numHint.usedFB = FBLike.usedFB;
		numHint.usedFBBonus = FBLike.usedFBBonus;
        
        

		bf.Serialize (file, numHint);

		file.Close ();


	}

	/// <summary>
	/// Pending hints read from the hint file, awaiting AddHints.
	/// </summary>
	public static int _nrHint;

	public static void LoadHints ()
	{

		// Also restores FBLike's flags, so it must run before they are read.
		if (File.Exists (Application.persistentDataPath + "/dsaaaa.clf"))
		{
			BinaryFormatter bf = new BinaryFormatter ();
			FileStream file = File.Open (Application.persistentDataPath + "/dsaaaa.clf", FileMode.Open);
			Counter numHint = (Counter)bf.Deserialize (file);
            
			_nrHint = numHint.nrHintCt;
			FBLike.usedFB = numHint.usedFB;
			FBLike.usedFBBonus = numHint.usedFBBonus;
			file.Close ();

		}

	}

}
