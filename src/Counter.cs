/*
 * Serializable record for the hint file: pending hints and bonus flags.
 */
using UnityEngine;

[System.Serializable]
public class Counter
{

	public int nrHintCt;
	public bool usedFB;
	public bool usedFBBonus;

}
