/*
 * Serializable progress record: answer history, picture index, hints and current question.
 */
using UnityEngine;


[System.Serializable]
public class Saves {

	public int[] unanswerdQuestionIndex;
	public int i;
    public int hint;
	public int currentQuestionIndex;

}
