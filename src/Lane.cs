using UnityEngine;
using System;

/// <summary>
/// Serializable lane entry: prefab plus spawn weight, width and item chance.
/// </summary>
[Serializable]
public class Lane
{
	public Transform laneObject;    // Assign a prefab to this in the inspector.
	public int laneChance = 1;          // A chance for the object to not spawn is given as well.
	public float laneWidth = 1f;
	public float itemChance = 1f;          // A chance for the object to not spawn is given as well.

}
