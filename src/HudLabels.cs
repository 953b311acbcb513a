/*
 * Bundles Text label references into one serializable group that Unity saves and shows nested
 * under a component field.
 */
using UnityEngine.UI;
using System;

[Serializable]
public class HudLabels
{
	public Text steps;
	public Text totalSteps;
	public Text score;
	public Text highScore;
	public Text challengeTitle;
	public Text challengeDescription;
	public Text challengeStats;
	public Text challengeCoins;
	/// <summary>
	/// Suffixed fields are separate references, and each needs its own inspector assignment.
	/// </summary>
	public Text challengeTitle2;
	public Text challengeDescription2;
	public Text challengeStats2;
	public Text challengeCoins2;
	public Text coins;
	public Text heart;
	public Text zombies;
	public Text heartReborn;
	public Text killedZombies;
	public Text bonusCoins;
	public Text bonusCoinsChallenge;
    public Text DoublerText;
    public Text shadowSupport;
}
