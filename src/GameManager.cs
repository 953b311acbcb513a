/*
 * Holds one shared game state for the whole process. The static GameManager keeps a single GameAA,
 * created when the class is first used, and callers read and write it through Data. GameAA is a
 * Unity-serializable set of settings, progress, shop and run values. Each private SerializeField
 * field is exposed through a property that stores and returns it with no checks. Assigning Data
 * replaces all state at once, and any reference kept to the earlier GameAA no longer reflects the
 * current one.
 */
using UnityEngine;
using System.Collections.Generic;

public static class GameManager
{  
	/// <summary>
	/// The initializer runs before GameManager is first used, so Data is never null unless a caller
	/// assigns null.
	/// </summary>
	private static GameAA data = new GameAA();
	
	public static GameAA Data {
    	get {
        	return data;
    	}
		// No null or validation check: whatever is assigned, such as a freshly built or
		// deserialized GameAA, becomes the state every later Data read sees.
		set
		{
			data = value;
		}
  	}
}

/// <summary>
/// Serializable plus the SerializeField attributes let Unity's serializer include these private
/// fields even though only the properties are public.
/// </summary>
[System.Serializable]
public class GameAA{		
    /// <summary>
    /// These seven flags start true on a new GameAA. Every field below without an initializer
    /// starts at false, 0 or null.
    /// </summary>
    [SerializeField] bool isPaused = true;
    [SerializeField] bool firstPlay = true;
    [SerializeField] bool firstPlayer = true;
    [SerializeField] bool genuine = true;
    [SerializeField] bool sfxOnOff = true;
    [SerializeField] bool shadowOnOff = true;
    [SerializeField] bool controlSwipeTap = true;
	[SerializeField] bool controlDPad;
    [SerializeField] bool showHelpTap;
	[SerializeField] bool showHelpSwipe;
    [SerializeField] bool showGPS = true;
	[SerializeField] bool supportsShadow;
    
    [SerializeField] NinoType ninoType;
    /// <summary>
    /// Stores a reference to a scene Transform rather than a value, so it is only meaningful while
    /// that object exists.
    /// </summary>
    [SerializeField] Transform playerObject;
    [SerializeField] bool isDead;
    /// <summary>
    /// Unlike the three lists below, this list has no initializer and is null on a fresh GameAA
    /// until Levels is assigned.
    /// </summary>
    [SerializeField] List<Level> levels;
	
	//Tienda
	[SerializeField] int coins;
	[SerializeField] bool x2Coins;
	[SerializeField] bool adsFree;
	[SerializeField] bool showIAP;
 
	//Challenges
	[SerializeField] List<Challenge> challenges = new List<Challenge>();
	[SerializeField] List<Zombie> zombies = new List<Zombie>();
	[SerializeField] List <Nino> ninos = new List<Nino>();
  
	[SerializeField] int heart;
    [SerializeField] int maxDistance;
    [SerializeField] int maxKilledZombies;
    [SerializeField] int collectedCoins;
	/// <summary>
	/// Starts at 0, so a value multiplied by it stays 0 until it is set.
	/// </summary>
	[SerializeField] float coinsMultiplier;
    [SerializeField] float lastClaxon;
	[SerializeField] int coinsToCollect;
	[SerializeField] float timeLimit;	
	[SerializeField] long lastTimeFacebook;
	[SerializeField] long lastTimeVideo;
	[SerializeField] string language;
	
	//Propiedades Auxiliares
	[SerializeField] int rateTime;
	/// <summary>
	/// These six fields, like rateTime, have no initializer and start at 0, null or false.
	/// </summary>
	[SerializeField] int prop1;
	[SerializeField] int prop2;
	[SerializeField] string prop3;
	[SerializeField] string prop4;
	[SerializeField] bool prop5;
	[SerializeField] bool prop6;

	//Getters and setters
	
	public NinoType NinoType
	{
		get
		{
			return ninoType;
		}
		set
		{
			ninoType = value;
		}
	}
	
	public Transform PlayerObject
	{
		get
		{
			return playerObject;
		}
		set
		{
			playerObject = value;
		}
	}	
	
	public bool IsDead
	{
		get
		{
			return isDead;
		}
		set
		{
			isDead = value;
		}
	}
	
	/// <summary>
	/// Returns the stored list itself, not a copy, so Add or Remove through it changes the shared
	/// state. It may be null.
	/// </summary>
	public List<Level> Levels
	{
		get
		{
			return levels;
		}
		set
		{
			levels = value;
		}
	}
	
	public int Coins
	{
		get
		{
			return coins;
		}
		// Stores the value exactly as given, with no clamp, so negative or overflowed totals are
		// kept.
		set
		{
			coins = value;
		}
	}
	
	public int Heart
	{
		get
		{
			return heart;
		}
		set
		{
			heart = value;
		}
	}
	
	public int MaxDistance
	{
		get
		{
			return maxDistance;
		}
		set
		{
			maxDistance = value;
		}
	}
	
	public int MaxKilledZombies
	{
		get
		{
			return maxKilledZombies;
		}
		set
		{
			maxKilledZombies = value;
		}
	}
	
	public int CollectedCoins
	{
		get
		{
			return collectedCoins;
		}
		set
		{
			collectedCoins = value;
		}
	}
	
	public float CoinsMultiplier
	{
		get
		{
			return coinsMultiplier;
		}
		set
		{
			coinsMultiplier = value;
		}
	}
	
	public float LastClaxon
	{
		get
		{
			return lastClaxon;
		}
		set
		{
			lastClaxon = value;
		}
	}
	
	public int CoinsToCollect
	{
		get
		{
			return coinsToCollect;
		}
		set
		{
			coinsToCollect = value;
		}
	}
	
	public float TimeLimit
	{
		get
		{
			return timeLimit;
		}
		set
		{			
			timeLimit = value;
		}
	}
	
	public long LastTimeFacebook
	{
		get
		{
			return lastTimeFacebook;
		}
		set
		{			
			lastTimeFacebook = value;
		}
	}	

	public long LastTimeVideo
	{
		get
		{
			return lastTimeVideo;
		}
		set
		{			
			lastTimeVideo = value;
		}
	}
	
	public string Language
	{
		get
		{
			return language;
		}
		set
		{			
			language = value;
		}
	}	
	
	public bool IsPaused
	{
		get
		{
			return isPaused;
		}
		set
		{
			isPaused = value;
		}
	}
	
	public bool FirstPlay
	{
		get
		{
			return firstPlay;
		}
		set
		{
			firstPlay = value;
		}
	}
	
	public bool FirstPlayer
	{
		get
		{
			return firstPlayer;
		}
		set
		{
			firstPlayer = value;
		}
	}
	
	public bool Genuine
	{
		get
		{
			return genuine;
		}
		set
		{
			genuine = value;
		}
	}
	
	public bool SfxOnOff
	{
		get
		{
			return sfxOnOff;
		}
		set
		{
			sfxOnOff = value;
		}
	}
	
	public bool ShadowOnOff
	{
		get
		{
			return shadowOnOff;
		}
		set
		{
			shadowOnOff = value;
		}
	}
	
	public bool ControlSwipeTap
	{
		get
		{
			return controlSwipeTap;
		}
		set
		{
			controlSwipeTap = value;
		}
	}
	
	public bool ControlDPad
	{
		get
		{
			return controlDPad;
		}
		set
		{
			controlDPad = value;
		}
	}
	
	public bool ShowHelpTap
	{
		get
		{
			return showHelpTap;
		}
		set
		{
			showHelpTap = value;
		}
	}
	
	public bool ShowHelpSwipe
	{
		get
		{
			return showHelpSwipe;
		}
		set
		{
			showHelpSwipe = value;
		}
	}
	
	public bool SupportsShadow
	{
		get
		{
			return supportsShadow;
		}
		set
		{
			supportsShadow = value;
		}
	}
	
	public bool X2Coins
	{
		get
		{
			return x2Coins;
		}
		set
		{
			x2Coins = value;
		}
	}
	
	public bool AdsFree
	{
		get
		{
			return adsFree;
		}
		set
		{
			adsFree = value;
		}
	}

	public bool ShowGPS
	{
		get
		{
			return showGPS;
		}
		set
		{
			showGPS = value;
		}
	}
	
	public bool ShowIAP
	{
		get
		{
			return showIAP;
		}
		set
		{
			showIAP = value;
		}
	}
	
	/// <summary>
	/// The getter hands out the live list. The setter swaps in a new one and accepts null.
	/// </summary>
	public List<Challenge> Challenges
	{
		get
		{
			return challenges;
		}
		set
		{			
			challenges = value;
		}
	}
	
	public List<Zombie> Zombies
	{
		get
		{
			return zombies;
		}
		set
		{			
			zombies = value;
		}
	}
	
	public List<Nino> Ninos
	{
		get
		{
			return ninos;
		}
		set
		{			
			ninos = value;
		}
	}
	
	public int RateTime
	{
		get
		{
			return rateTime;
		}
		set
		{			
			rateTime = value;
		}
	}
	
	public int Prop1
	{
		get
		{
			return prop1;
		}
		set
		{			
			prop1 = value;
		}
	}
	
	public int Prop2
	{
		get
		{
			return prop2;
		}
		set
		{			
			prop2 = value;
		}
	}
	
	public string Prop3
	{
		get
		{
			return prop3;
		}
		set
		{			
			prop3 = value;
		}
	}
	
	public string Prop4
	{
		get
		{
			return prop4;
		}
		set
		{			
			prop4 = value;
		}
	}
	
	public bool Prop5
	{
		get
		{
			return prop5;
		}
		set
		{			
			prop5 = value;
		}
	}
	
	/// <summary>
	/// Like every property here, it only reads or writes its backing field and has no side effects.
	/// </summary>
	public bool Prop6
	{
		get
		{
			return prop6;
		}
		set
		{			
			prop6 = value;
		}
	}
		
	
}
