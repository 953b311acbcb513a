/*
 * Holds one challenge's data: its id, unlock and reached flags, text, type, lane numbers, zombie
 * and coin counts, and reward. The fields are private but marked SerializeField so Unity
 * serializes them, and each is exposed through a plain get/set property.
 */
using UnityEngine;

[System.Serializable]
public class Challenge {
	[SerializeField]
	int id;
	[SerializeField]
	bool unlocked;
	[SerializeField]
	bool reached;
	[SerializeField]
	string title;
	[SerializeField]
	string description;
	[SerializeField]
	ChallengeType challengeType;
	[SerializeField]
	int safeLane;
	[SerializeField]
	int carLane;
	[SerializeField]
	int posLane;
	[SerializeField]
	int totalLane;
	[SerializeField]
	int killedZombies;
	[SerializeField]
	ZombieType zombieType = ZombieType.Any;
	[SerializeField]
	int collectedCoins;
	[SerializeField]
	int reward;

	public Challenge () {}

	/// <summary>
	/// Every setter stores the value as given, with no range or null check.
	/// </summary>
	public int Id {
		get {
			return id;
		}
		set {
			id = value;
		}
	}

	public bool Unlocked {
		get {
			return unlocked;
		}
		set {
			unlocked = value;
		}
	}

	public bool Reached {
		get {
			return reached;
		}
		set {
			reached = value;
		}
	}

	public string Title {
		get {
			return title;
		}
		set {
			title = value;
		}
	}

	public string Description {
		get {
			return description;
		}
		set {
			description = value;
		}
	}

	public ChallengeType ChallengeType {
		get {
			return challengeType;
		}
		set {
			challengeType = value;
		}
	}

	public int SafeLane {
		get {
			return safeLane;
		}
		set {
			safeLane = value;
		}
	}

	public int CarLane {
		get {
			return carLane;
		}
		set {
			carLane = value;
		}
	}

	public int PosLane {
		get {
			return posLane;
		}
		set {
			posLane = value;
		}
	}

	public int TotalLane {
		get {
			return totalLane;
		}
		set {
			totalLane = value;
		}
	}

	public int KilledZombies {
		get {
			return killedZombies;
		}
		set {
			killedZombies = value;
		}
	}

	public ZombieType ZombieType {
		get {
			return zombieType;
		}
		set {
			zombieType = value;
		}
	}

	public int CollectedCoins {
		get {
			return collectedCoins;
		}
		set {
			collectedCoins = value;
		}
	}

	public int Reward {
		get {
			return reward;
		}
		set {
			reward = value;
		}
	}
}
