using UnityEngine;
using System;

/// <summary>
/// Serializable prefab plus integer drop weight, defaulting to 1.
/// </summary>
[Serializable]
public class ObjectDrop
{
	public Transform droppedObject;    // Assign a prefab to this in the inspector.
	public int dropChance = 1;          // A chance for the object to not spawn is given as well.

}
