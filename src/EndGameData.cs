/*
 * Serializable record written at game end: the hint total and completion count.
 */
using UnityEngine;

[System.Serializable]
public class EndGameData 
{

	public int endHint;
	public int endGameCount;

}
