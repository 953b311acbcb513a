/*
 * Collects panel GameObject references into one serializable group that Unity stores and displays
 * nested inside whichever component declares a field of this type.
 */
using UnityEngine;
using System;

/// <summary>
/// Without this attribute, Unity would neither save nor show these fields when the class is used as
/// a component field.
/// </summary>
[Serializable]
public class PanelObjects
{
  public GameObject reborn;
  public GameObject pause;
  public GameObject hud;
  public GameObject warning;
  public GameObject gameOver;
  public GameObject coins;
  public GameObject steps;
  public GameObject killedZombies;
  public GameObject challengeCoins;
  public GameObject buttons;
  public GameObject challenge;
  public GameObject challenge2;
  public GameObject newRecord;
  public GameObject rebornButtonsAds;
  public GameObject rebornButton;
  public GameObject rebornAds;
  public GameObject help;
  public GameObject tap;
  public GameObject rightSlide;
  public GameObject leftSlide;
  public GameObject upSlide;
  public GameObject downSlide;
  public GameObject tapUp;
  public GameObject tapDown;
  public GameObject tapLeft;
  public GameObject tapRight;
  public GameObject lowMemory;
}
