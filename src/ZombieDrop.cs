using UnityEngine;
using System;

/// <summary>
/// Serializable pairing of a prefab with a ZombieType.
/// </summary>
[Serializable]
public class ZombieDrop
{
    public Transform droppedObject;   // Assign a prefab to this in the inspector.
    public ZombieType zombieType;
}
