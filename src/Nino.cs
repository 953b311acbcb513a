/*
 * Holds one playable character's state and prices, plus per-skill upgrade tracks kept in four
 * dictionaries that share the same skill keys. ninoProps holds each skill's current value,
 * upgrades and upgradesPrices give the step amounts and costs in order, and nextUpgradeId points
 * at the next step to buy. ApplyUpgrade spends coins from the global GameManager.Data, advances
 * that pointer, unlocks an achievement, plays a sound and then saves through DataManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


[Serializable]
public class Nino {
	[SerializeField] private int Id;
	[SerializeField] private bool unlocked;
	[SerializeField] private bool purchased;
	[SerializeField] private string ninoName;
	[SerializeField] private string description;
	[SerializeField] private PlayerState playerState;
	[SerializeField] private int price;
	[SerializeField] private int unlockPrice;
	[SerializeField] private SerializableDictionary<string, float> ninoProps = new SerializableDictionary<string, float>();
	[SerializeField] private SerializableDictionary<string, int> nextUpgradeId = new SerializableDictionary<string, int>();
	[SerializeField] private SerializableDictionary<string, List<float>> upgrades = new SerializableDictionary<string, List<float>>();
	[SerializeField] private SerializableDictionary<string, List<int>> upgradesPrices = new SerializableDictionary<string, List<int>>();

	public int ID {
		get { return Id; }
		set { Id = value; }
	}

	public bool Unlocked {
		get { return unlocked; }
		set { unlocked = value; }
	}

	public bool Purchased {
		get { return purchased; }
		set { purchased = value; }
	}

	public string NinoName {
		get { return ninoName; }
		set { ninoName = value; }
	}

	public SerializableDictionary<string, float> NinoProps {
		get { return ninoProps; }
		set { ninoProps = value; }
	}

	public string Description {
		get { return description; }
		set { description = value; }
	}

	public PlayerState PlayerState {
		get { return playerState; }
		set { playerState = value; }
	}

	public int Price {
		get { return price; }
		set { price = value; }
	}

	public int UnlockPrice {
		get { return unlockPrice; }
		set { unlockPrice = value; }
	}

	public SerializableDictionary<string, int> NextUpgradeId {
		get { return nextUpgradeId; }
		set { nextUpgradeId = value; }
	}

	public SerializableDictionary<string, List<float>> Upgrades {
		get { return upgrades; }
		set { upgrades = value; }
	}

	public SerializableDictionary<string, List<int>> UpgradesPrices {
		get { return upgradesPrices; }
		set { upgradesPrices = value; }
	}

	/// <summary>
	/// A skill missing from any of the four dictionaries throws KeyNotFoundException; a skill's
	/// prices list must be at least as long as its upgrades list, since both are indexed with the
	/// same pointer.
	/// </summary>
	public void ApplyUpgrade(string _skill) {
		
    	// This runs before any check, so even a refused purchase marks the first play as over.
    	GameManager.Data.FirstPlay = false;
    	if (nextUpgradeId[_skill] < upgrades[_skill].Count) {
			if (GameManager.Data.Coins >= upgradesPrices[_skill][nextUpgradeId[_skill]]) {

				ninoProps[_skill] += upgrades[_skill][nextUpgradeId[_skill]];
				GameManager.Data.Coins -= upgradesPrices[_skill][nextUpgradeId[_skill]];
				// Example: upgrades [0.5, 1.0], prices [100, 200], pointer 0 and 150 coins give
				// the skill +0.5, leave 50 coins and move the pointer to 1.
				nextUpgradeId[_skill]++;

				if (_skill.Equals("Speed")) {
					// Checked after the increment: for Speed, a remaining step unlocks one
					// achievement and buying the last step unlocks another; every other skill
					// unlocks a third.
					if(nextUpgradeId[_skill] < upgrades[_skill].Count)
						Prime31.PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_SPEED_UPGRADER", true);
					else
						Prime31.PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_ULTRA_RUNNER", true);
				} else
					Prime31.PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_SOUL_HUNTER", true);
				
				AudioManager.Play2D("PlayerUpgrade");
				// Saving happens only after a successful purchase; refused attempts are only
				// logged.
				DataManager.Save();
			} else {
				Debug.LogWarning("Insufficient Coins");
			}
		} else {
			Debug.LogWarning("No Upgrades Available");
		}
	}
}
