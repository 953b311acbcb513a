/*
 * Plain serializable record of one zombie kind: six private serialized fields, each read and
 * written through a get/set property with no checks.
 */
using System;
using UnityEngine;


/// <summary>
/// Being Serializable, a Zombie held in a component field is deep-copied, not shared, when
/// Host.Instantiate clones that component.
/// </summary>
[Serializable]
public class Zombie {
	[SerializeField] private string name;
	[SerializeField] private ZombieType zombieType;
	[SerializeField] private int reward;
	[SerializeField] private bool waitForCars;
	[SerializeField] private int requiredDistance;
	[SerializeField] private int destroyDistance;

	public string Name {
		get { return name; }
		set { name = value; }
	}

	public ZombieType ZombieType {
		get { return zombieType; }
		set { zombieType = value; }
	}

	public int Reward {
		get { return reward; }
		set { reward = value; }
	}

	public bool WaitForCars {
		get { return waitForCars; }
		set { waitForCars = value; }
	}

	public int RequiredDistance {
		get { return requiredDistance; }
		set { requiredDistance = value; }
	}

	public int DestroyDistance {
		get { return destroyDistance; }
		set { destroyDistance = value; }
	}
}
