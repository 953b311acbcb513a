/*
 * Holds icon references as one serializable group, mixing whole GameObjects with Image components.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[Serializable]
public class IconObjects
{
  public GameObject coins;
  public GameObject heart;
  public GameObject zombies;
  public Image challenge;
  public Image challenge2;
}
