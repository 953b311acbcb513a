/*
 * Serializable per-level record holding rewards, unlock and completion flags, a completion time, a
 * name and two limits; each property simply passes through to its private field, so callers and
 * Unity's serializer see the same values.
 */
using System;
using UnityEngine;


[Serializable]
public class Level {
	[SerializeField] private int coins;
	[SerializeField] private int gems;
	[SerializeField] private bool levelUnlock;
	[SerializeField] private bool levelComplete;
	[SerializeField] private int completeTime;
	[SerializeField] private string name = string.Empty;
	/// <summary>
	/// Both limits default to -1, unlike the zero defaults of the other numbers; this class never
	/// checks them itself.
	/// </summary>
	[SerializeField] private int maxZombies = -1;
	[SerializeField] private int maxCoins = -1;

	public string Name {
		get { return name; }
		set { name = value; }
	}

	public int MaxZombies {
		get { return maxZombies; }
		set { maxZombies = value; }
	}

	public int MaxCoins {
		get { return maxCoins; }
		set { maxCoins = value; }
	}

	public int Coins {
		get { return coins; }
		set { coins = value; }
	}

	public int Gems {
		get { return gems; }
		set { gems = value; }
	}

	public bool LevelUnlock {
		get { return levelUnlock; }
		set { levelUnlock = value; }
	}

	public bool LevelComplete {
		get { return levelComplete; }
		set { levelComplete = value; }
	}

	public int CompleteTime {
		get { return completeTime;}
		set { completeTime = value; } 
	}
}
