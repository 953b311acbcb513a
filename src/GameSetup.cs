/*
 * Builds or restores the game's saved data when this object wakes. It either loads saved data
 * through DataManager.Load, or rebuilds a full default set in GameManager.Data and writes it with
 * DataManager.Save. A rebuild sets the system language, 25 challenges, seven zombie types, two
 * playable characters with their upgrade tables, and the starting coins and hearts taken from
 * inspector fields. The zombies and ninos fields collect objects while the Setup methods run and
 * are handed to GameManager.Data during the rebuild. The PlayerPrefs keys FirstPlay and
 * BuildVersion, written on each rebuild, decide on the next launch whether saved data is loaded or
 * rebuilt again.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameSetup : MonoBehaviour 
{
	/// <summary>
	/// Starting heart count, copied into GameManager.Data.Heart only when data is rebuilt; a player
	/// whose saved data is loaded keeps the stored value whatever this field holds.
	/// </summary>
	public int heart;
	/// <summary>
	/// Starting coin balance, copied into GameManager.Data.Coins only on a rebuild, the same way
	/// heart is.
	/// </summary>
	public int coins;
	/// <summary>
	/// When set on a launch after the first, Awake rebuilds the defaults instead of loading. Every
	/// launch with this flag on therefore replaces whatever the previous launch saved.
	/// </summary>
	public bool DeleteData;
	public int achievements;
	/// <summary>
	/// Written to PlayerPrefs by CreateData and compared exactly in Awake. Changing it to any other
	/// value, for example 0.059f, makes every existing save mismatch, so it is replaced by defaults
	/// on the next launch.
	/// </summary>
	private float buildVersion = 0.058f;

	/// <summary>
	/// Filled by the seven zombie Setup methods during CreateData. Its reference is given to
	/// GameManager.Data.Zombies before any of those methods add to it.
	/// </summary>
	private List<Zombie> zombies = new List<Zombie>();
	/// <summary>
	/// Receives the two characters from SetupNino and SetupNina, in that call order, so Nino is
	/// entry 0 and Nina is entry 1.
	/// </summary>
	private List<Nino> ninos = new List<Nino> ();
	
	/// <summary>
	/// Unity calls Awake when the object loads, before Start on objects in the same scene. Three
	/// cases rebuild the data: FirstPlay unset, DeleteData on, or a stored BuildVersion that
	/// differs from buildVersion. Only a later launch with the same version and DeleteData off
	/// loads saved data.
	/// </summary>
	void Awake () 
	{
		//First Play
		if (PlayerPrefs.GetInt ("FirstPlay") == 0) {
			// PlayerPrefs.GetInt returns 0 for a missing key, so a device that has never run
			// CreateData lands here.
			CreateData ();
		} else {
			if (DeleteData) {
				// Checked before the version, so the flag forces a rebuild even when the stored
				// version matches.
				CreateData ();
			} else {
				// PlayerPrefs.GetFloat returns 0 when BuildVersion was never stored. That cannot
				// equal buildVersion, so such a device is also rebuilt.
				float checkVersion=PlayerPrefs.GetFloat("BuildVersion");
				// Exact float equality: the value read back must be the same constant that
				// CreateData wrote, so any edit to buildVersion sends every existing player down
				// the rebuild branch.
				if(checkVersion==buildVersion)
				{
					// On this path the inspector values heart and coins are not applied;
					// everything comes from the stored data.
					DataManager.Load ();
				}else{
					// A version mismatch throws away the old data entirely; no fields are carried
					// across from the previous save.
					CreateData ();
				}
			}
		}
	}
	
	//Crear data inicial
	void CreateData ()
	{
		//Changes
		PlayerPrefs.SetString ("RP", string.Empty);

		//Version
		PlayerPrefs.SetInt ("FirstPlay", 1);
		// FirstPlay and BuildVersion are written before the data is built. The next launch
		// therefore loads instead of rebuilding, as long as buildVersion and DeleteData are
		// unchanged. The RP key above is reset to an empty string on every rebuild.
		PlayerPrefs.SetFloat("BuildVersion", buildVersion);

		//Selecciona el idioma del sistema
		switch (Application.systemLanguage) {
		
		//Ingles
		case SystemLanguage.English:
			// Seven system languages map to their own name string in GameManager.Data.Language.
			// Any other, for example SystemLanguage.Japanese, falls to the default case and
			// becomes English.
			GameManager.Data.Language="English";
			break;
		
		//Español
		case SystemLanguage.Spanish:
			// Spanish is matched only through SystemLanguage.Spanish; regional variants depend on
			// what Application.systemLanguage reports.
			GameManager.Data.Language="Spanish";
			break;
			
		//Portugues
		case SystemLanguage.Portuguese:
			GameManager.Data.Language="Portuguese";
			break;
		
		//Ruso
		case SystemLanguage.Russian:
			GameManager.Data.Language="Russian";
			break;
		
		//Francés
		case SystemLanguage.French:
			GameManager.Data.Language="French";
			break;
		
		//Alemán
		case SystemLanguage.German:
			GameManager.Data.Language="German";
			break;
		
		//Italiano
		case SystemLanguage.Italian:
			GameManager.Data.Language="Italian";
			break;
		
		//Ingles
		default:
			// Also reached for SystemLanguage.Unknown, so Language is never left unset by a
			// rebuild.
			GameManager.Data.Language="English";
			break;
		}
		
		//Setup Challenges
		List<Challenge> challenges = new List<Challenge>();
		// Exactly 25 blank entries are created because SetupChallenges writes indexes 0 through 24
		// of GameManager.Data.Challenges. Adding a challenge means raising this count and adding a
		// matching setup method.
		for(int i=0; i<25; i++)
		{
			challenges.Add(new Challenge());
		}
		// Assigned before SetupChallenges runs because those methods read the list back through
		// GameManager.Data.Challenges, not through the local variable.
		GameManager.Data.Challenges = challenges;
		// Fills the 25 blank entries in place; each SetupChallengeN writes index N-1.
		SetupChallenges ();

		//Setup Ninos
		GameManager.Data.Ninos = ninos;

		//Setup Zombies
		GameManager.Data.Zombies = zombies;

		//Setup champus
		GameManager.Data.Coins = coins;

		//Setup corazones
		GameManager.Data.Heart=heart;

		//Inicia el nino default
		GameManager.Data.NinoType=NinoType.Nino;

		//Inicializa los zombies
		SetupGenerico ();
		// Together with SetupGenerico just above, these calls fix the zombies list order:
		// Generico, Turist, Hipster, Mariachi, Pepo, Wrestler, Policeman. Inserting a new type in
		// the middle shifts the position of every later one.
		SetupTurist ();
		SetupHipster ();
		SetupMariachi ();
		SetupPepo ();
		SetupWrestler ();
		SetupPoliceman ();
		
		//Nino
		SetupNino ();
		// Runs after SetupNino, so Nina is the second entry of ninos. Both run before
		// DataManager.Save below.
		SetupNina ();

		//Salva la data
		DataManager.Save ();
	}

	//Inicializa los challenges
	private void SetupChallenges()
	{
		//Setup challenge 1
		SetupChallenge1 ();
		
		//Setup challenge 2
		SetupChallenge2 ();
		
		//Setup challenge 3
		SetupChallenge3 ();
		
		//Setup challenge 4
		SetupChallenge4 ();
		
		//Setup challenge 5
		SetupChallenge5 ();
		
		//Setup challenge 6
		SetupChallenge6 ();
		
		//Setup challenge 7
		SetupChallenge7 ();
		
		//Setup challenge 8
		SetupChallenge8 ();
		
		//Setup challenge 9
		SetupChallenge9 ();
		
		//Setup challenge 10
		SetupChallenge10 ();
		
		//Setup challenge 11
		SetupChallenge11 ();
		
		//Setup challenge 12
		SetupChallenge12 ();
		
		//Setup challenge 13
		SetupChallenge13 ();
		
		//Setup challenge 14
		SetupChallenge14 ();
		
		//Setup challenge 15
		SetupChallenge15 ();
		
		//Setup challenge 16
		SetupChallenge16 ();
		
		//Setup challenge 17
		SetupChallenge17 ();

		//Setup challenge 18
		SetupChallenge18 ();

		//Setup challenge 19
		SetupChallenge19 ();

		//Setup challenge 20
		SetupChallenge20 ();

		//Setup challenge 21
		SetupChallenge21 ();

		//Setup challenge 22
		SetupChallenge22 ();

		//Setup challenge 23
		SetupChallenge23 ();

		//Setup challenge 24
		SetupChallenge24 ();

		//Setup challenge 25
		SetupChallenge25 ();
	}
	
	//Challenge1
	private void SetupChallenge1()
	{
		// Each challenge method writes one fixed index, and Id is set equal to that index, here 0.
		GameManager.Data.Challenges [0].Id = 0;
		GameManager.Data.Challenges [0].Title = "Tutorial";
		GameManager.Data.Challenges [0].Description = "Move 5 steps!";
		GameManager.Data.Challenges [0].ChallengeType = ChallengeType.SafeLane;
		// Only this first challenge starts unlocked; the other 24 entries are written with
		// Unlocked false and Reached false.
		GameManager.Data.Challenges [0].Unlocked = true;
		GameManager.Data.Challenges [0].Reached = false;
		
		// Only the counter matching ChallengeType carries a target, here SafeLane 5 for
		// ChallengeType.SafeLane; every other counter field is set to 0.
		GameManager.Data.Challenges [0].SafeLane = 5;
		GameManager.Data.Challenges [0].CarLane = 0;
		GameManager.Data.Challenges [0].PosLane = 0;
		GameManager.Data.Challenges [0].CollectedCoins = 0;
		GameManager.Data.Challenges [0].KilledZombies = 0;
		GameManager.Data.Challenges [0].ZombieType = ZombieType.Any;
		// Rewards never decrease along the list: 50 here, 100 for indexes 1 to 4, up to 950 at
		// index 24.
		GameManager.Data.Challenges [0].Reward = 50;
	}
	
	//Challenge2
	private void SetupChallenge2()
	{
		// Index 1 is the CarLane type, so CarLane carries the target, 2, while SafeLane drops back
		// to 0.
		GameManager.Data.Challenges [1].Id = 1;
		GameManager.Data.Challenges [1].Title = "Car Lanes";
		GameManager.Data.Challenges [1].Description = "Cross 2 car lanes!";
		GameManager.Data.Challenges [1].ChallengeType = ChallengeType.CarLane;
		GameManager.Data.Challenges [1].Unlocked = false;
		GameManager.Data.Challenges [1].Reached = false;
		
		GameManager.Data.Challenges [1].SafeLane = 0;
		// The same CarLane counter is reused by the harder versions at index 9, target 50, and
		// index 24, target 1000.
		GameManager.Data.Challenges [1].CarLane = 2;
		GameManager.Data.Challenges [1].PosLane = 0;
		GameManager.Data.Challenges [1].CollectedCoins = 0;
		GameManager.Data.Challenges [1].KilledZombies = 0;
		GameManager.Data.Challenges [1].ZombieType = ZombieType.Any;
		GameManager.Data.Challenges [1].Reward = 100;
	}
	
	//Challenge3
	private void SetupChallenge3()
	{
		GameManager.Data.Challenges [2].Id = 2;
		GameManager.Data.Challenges [2].Title = "Coins";
		GameManager.Data.Challenges [2].Description = "Collect a coin!";
		// CollectedCoins type with target 1. The same field sets the goals of indexes 13 and 23,
		// at 50 and 300.
		GameManager.Data.Challenges [2].ChallengeType = ChallengeType.CollectedCoins;
		GameManager.Data.Challenges [2].Unlocked = false;
		GameManager.Data.Challenges [2].Reached = false;
		
		GameManager.Data.Challenges [2].SafeLane = 0;
		GameManager.Data.Challenges [2].CarLane = 0;
		GameManager.Data.Challenges [2].PosLane = 0;
		GameManager.Data.Challenges [2].CollectedCoins = 1;
		GameManager.Data.Challenges [2].KilledZombies = 0;
		GameManager.Data.Challenges [2].ZombieType = ZombieType.Any;
		GameManager.Data.Challenges [2].Reward = 100;
	}
	
	//Challenge4
	private void SetupChallenge4()
	{
		GameManager.Data.Challenges [3].Id = 3;
		GameManager.Data.Challenges [3].Title = "Zombie Killer";
		GameManager.Data.Challenges [3].Description = "Run over a zombie with the cars.";
		// KilledZombies type with ZombieType.Any. Later KilledZombies challenges such as index 6
		// instead name a single type in ZombieType.
		GameManager.Data.Challenges [3].ChallengeType = ChallengeType.KilledZombies;
		GameManager.Data.Challenges [3].Unlocked = false;
		GameManager.Data.Challenges [3].Reached = false;
		
		GameManager.Data.Challenges [3].SafeLane = 0;
		GameManager.Data.Challenges [3].CarLane = 0;
		GameManager.Data.Challenges [3].PosLane = 0;
		GameManager.Data.Challenges [3].CollectedCoins = 0;
		// Target of one kill. Indexes 8, 15 and 21 reuse ZombieType.Any with 25, 50 and 150.
		GameManager.Data.Challenges [3].KilledZombies = 1;
		GameManager.Data.Challenges [3].ZombieType = ZombieType.Any;
		GameManager.Data.Challenges [3].Reward = 100;
	}
	
	//Challenge5
	private void SetupChallenge5()
	{
		GameManager.Data.Challenges [4].Id = 4;
		GameManager.Data.Challenges [4].Title = "Subway";
		GameManager.Data.Challenges [4].Description = "Cross a subway lane.";
		// PosLane type with target 1. Index 10 raises the same counter to 30.
		GameManager.Data.Challenges [4].ChallengeType = ChallengeType.PosLane;
		GameManager.Data.Challenges [4].Unlocked = false;
		GameManager.Data.Challenges [4].Reached = false;
		
		GameManager.Data.Challenges [4].SafeLane = 0;
		GameManager.Data.Challenges [4].CarLane = 0;
		GameManager.Data.Challenges [4].PosLane = 1;
		GameManager.Data.Challenges [4].CollectedCoins = 0;
		GameManager.Data.Challenges [4].KilledZombies = 0;
		GameManager.Data.Challenges [4].ZombieType = ZombieType.Any;
		GameManager.Data.Challenges [4].Reward = 100;
	}
	
	//Challenge6
	private void SetupChallenge6()
	{
		GameManager.Data.Challenges [5].Id = 5;
		GameManager.Data.Challenges [5].Title = "Sprint";
		GameManager.Data.Challenges [5].Description = "Move 50 steps!";
		// From this challenge on, TotalLane is written explicitly in every method; for the
		// TotalLane type it holds the target, here 50.
		GameManager.Data.Challenges [5].ChallengeType = ChallengeType.TotalLane;
		GameManager.Data.Challenges [5].Unlocked = false;
		GameManager.Data.Challenges [5].Reached = false;
		
		GameManager.Data.Challenges [5].SafeLane = 0;
		GameManager.Data.Challenges [5].CarLane = 0;
		GameManager.Data.Challenges [5].PosLane = 0;
		GameManager.Data.Challenges [5].TotalLane = 50;
		GameManager.Data.Challenges [5].CollectedCoins = 0;
		GameManager.Data.Challenges [5].KilledZombies = 0;
		GameManager.Data.Challenges [5].ZombieType = ZombieType.Any;
		// Reward doubles from the 100 given by indexes 1 to 4 to 200 here.
		GameManager.Data.Challenges [5].Reward = 200;
	}
	
	//Challenge7
	private void SetupChallenge7()
	{
		GameManager.Data.Challenges [6].Id = 6;
		GameManager.Data.Challenges [6].Title = "Tourism";
		GameManager.Data.Challenges [6].Description = "Run over 3 tourist zombies!";
		// KilledZombies combined with a specific ZombieType, so both the count of 3 and the type
		// Turist describe the goal.
		GameManager.Data.Challenges [6].ChallengeType = ChallengeType.KilledZombies;
		GameManager.Data.Challenges [6].Unlocked = false;
		GameManager.Data.Challenges [6].Reached = false;
		
		GameManager.Data.Challenges [6].SafeLane = 0;
		GameManager.Data.Challenges [6].CarLane = 0;
		GameManager.Data.Challenges [6].PosLane = 0;
		GameManager.Data.Challenges [6].TotalLane = 0;
		GameManager.Data.Challenges [6].CollectedCoins = 0;
		GameManager.Data.Challenges [6].KilledZombies = 3;
		// Turist matches the ZombieType set on the second entry of the zombies list in
		// SetupTurist.
		GameManager.Data.Challenges [6].ZombieType = ZombieType.Turist;
		GameManager.Data.Challenges [6].Reward = 250;
	}
	
	//Challenge8
	private void SetupChallenge8()
	{
		GameManager.Data.Challenges [7].Id = 7;
		GameManager.Data.Challenges [7].Title = "Fashion";
		// Description is a separate string from the numeric fields, so editing the count of 5
		// below does not update this text.
		GameManager.Data.Challenges [7].Description = "Run over 5 hipster zombies!";
		GameManager.Data.Challenges [7].ChallengeType = ChallengeType.KilledZombies;
		GameManager.Data.Challenges [7].Unlocked = false;
		GameManager.Data.Challenges [7].Reached = false;
		
		GameManager.Data.Challenges [7].SafeLane = 0;
		GameManager.Data.Challenges [7].CarLane = 0;
		GameManager.Data.Challenges [7].PosLane = 0;
		GameManager.Data.Challenges [7].TotalLane = 0;
		GameManager.Data.Challenges [7].CollectedCoins = 0;
		GameManager.Data.Challenges [7].KilledZombies = 5;
		// Hipster kills, target 5; index 17 asks for 50 of the same type.
		GameManager.Data.Challenges [7].ZombieType = ZombieType.Hipster;
		GameManager.Data.Challenges [7].Reward = 250;
	}
	
	//Challenge9
	private void SetupChallenge9()
	{
		GameManager.Data.Challenges [8].Id = 8;
		GameManager.Data.Challenges [8].Title = "Zombie bloodbath";
		GameManager.Data.Challenges [8].Description = "Run over 25 zombies!";
		GameManager.Data.Challenges [8].ChallengeType = ChallengeType.KilledZombies;
		GameManager.Data.Challenges [8].Unlocked = false;
		GameManager.Data.Challenges [8].Reached = false;
		
		GameManager.Data.Challenges [8].SafeLane = 0;
		GameManager.Data.Challenges [8].CarLane = 0;
		GameManager.Data.Challenges [8].PosLane = 0;
		GameManager.Data.Challenges [8].TotalLane = 0;
		GameManager.Data.Challenges [8].CollectedCoins = 0;
		// Any type counts here, so kills toward typed challenges such as index 6 are also kills of
		// this kind.
		GameManager.Data.Challenges [8].KilledZombies = 25;
		GameManager.Data.Challenges [8].ZombieType = ZombieType.Any;
		GameManager.Data.Challenges [8].Reward = 300;
	}
	
	//Challenge10
	private void SetupChallenge10()
	{
		GameManager.Data.Challenges [9].Id = 9;
		GameManager.Data.Challenges [9].Title = "Traffic";
		GameManager.Data.Challenges [9].Description = "Cross 50 car lanes!";
		GameManager.Data.Challenges [9].ChallengeType = ChallengeType.CarLane;
		GameManager.Data.Challenges [9].Unlocked = false;
		GameManager.Data.Challenges [9].Reached = false;
		
		GameManager.Data.Challenges [9].SafeLane = 0;
		// CarLane target 50, twenty-five times the 2 of index 1.
		GameManager.Data.Challenges [9].CarLane = 50;
		GameManager.Data.Challenges [9].PosLane = 0;
		GameManager.Data.Challenges [9].TotalLane = 0;
		GameManager.Data.Challenges [9].CollectedCoins = 0;
		GameManager.Data.Challenges [9].KilledZombies = 0;
		GameManager.Data.Challenges [9].ZombieType = ZombieType.Any;
		GameManager.Data.Challenges [9].Reward = 400;
	}
	
	//Challenge11
	private void SetupChallenge11()
	{
		GameManager.Data.Challenges [10].Id = 10;
		GameManager.Data.Challenges [10].Title = "Free trip";
		GameManager.Data.Challenges [10].Description = "Cross 30 subway lanes.";
		GameManager.Data.Challenges [10].ChallengeType = ChallengeType.PosLane;
		GameManager.Data.Challenges [10].Unlocked = false;
		GameManager.Data.Challenges [10].Reached = false;
		
		GameManager.Data.Challenges [10].SafeLane = 0;
		GameManager.Data.Challenges [10].CarLane = 0;
		// PosLane target 30, thirty times the 1 of index 4.
		GameManager.Data.Challenges [10].PosLane = 30;
		GameManager.Data.Challenges [10].TotalLane = 0;
		GameManager.Data.Challenges [10].CollectedCoins = 0;
		GameManager.Data.Challenges [10].KilledZombies = 0;
		GameManager.Data.Challenges [10].ZombieType = ZombieType.Any;
		GameManager.Data.Challenges [10].Reward = 500;
	}
	
	//Challenge12
	private void SetupChallenge12()
	{
		GameManager.Data.Challenges [11].Id = 11;
		GameManager.Data.Challenges [11].Title = "Offender";
		GameManager.Data.Challenges [11].Description = "Run over 5 policeman zombies!";
		GameManager.Data.Challenges [11].ChallengeType = ChallengeType.KilledZombies;
		GameManager.Data.Challenges [11].Unlocked = false;
		GameManager.Data.Challenges [11].Reached = false;
		
		GameManager.Data.Challenges [11].SafeLane = 0;
		GameManager.Data.Challenges [11].CarLane = 0;
		GameManager.Data.Challenges [11].PosLane = 0;
		GameManager.Data.Challenges [11].TotalLane = 0;
		GameManager.Data.Challenges [11].CollectedCoins = 0;
		GameManager.Data.Challenges [11].KilledZombies = 5;
		// Policeman target 5; index 19 raises the same type to 25.
		GameManager.Data.Challenges [11].ZombieType = ZombieType.Policeman;
		GameManager.Data.Challenges [11].Reward = 500;
	}
	
	//Challenge13
	private void SetupChallenge13()
	{
		GameManager.Data.Challenges [12].Id = 12;
		GameManager.Data.Challenges [12].Title = "Marathon";
		GameManager.Data.Challenges [12].Description = "Move 300 steps!";
		GameManager.Data.Challenges [12].ChallengeType = ChallengeType.TotalLane;
		GameManager.Data.Challenges [12].Unlocked = false;
		GameManager.Data.Challenges [12].Reached = false;
		
		GameManager.Data.Challenges [12].SafeLane = 0;
		GameManager.Data.Challenges [12].CarLane = 0;
		GameManager.Data.Challenges [12].PosLane = 0;
		// TotalLane target 300, the second of four step goals: 50, 300, 500 and 1000.
		GameManager.Data.Challenges [12].TotalLane = 300;
		GameManager.Data.Challenges [12].CollectedCoins = 0;
		GameManager.Data.Challenges [12].KilledZombies = 0;
		GameManager.Data.Challenges [12].ZombieType = ZombieType.Any;
		GameManager.Data.Challenges [12].Reward = 550;
	}
	
	//Challenge14
	private void SetupChallenge14()
	{
		GameManager.Data.Challenges [13].Id = 13;
		GameManager.Data.Challenges [13].Title = "Coins Collector";
		GameManager.Data.Challenges [13].Description = "Collect 50 coins!";
		GameManager.Data.Challenges [13].ChallengeType = ChallengeType.CollectedCoins;
		GameManager.Data.Challenges [13].Unlocked = false;
		GameManager.Data.Challenges [13].Reached = false;
		
		GameManager.Data.Challenges [13].SafeLane = 0;
		GameManager.Data.Challenges [13].CarLane = 0;
		GameManager.Data.Challenges [13].PosLane = 0;
		GameManager.Data.Challenges [13].TotalLane = 0;
		// CollectedCoins target 50, between the 1 of index 2 and the 300 of index 23.
		GameManager.Data.Challenges [13].CollectedCoins = 50;
		GameManager.Data.Challenges [13].KilledZombies = 0;
		GameManager.Data.Challenges [13].ZombieType = ZombieType.Any;
		GameManager.Data.Challenges [13].Reward = 600;
	}
	
	//Challenge15
	private void SetupChallenge15()
	{
		GameManager.Data.Challenges [14].Id = 14;
		GameManager.Data.Challenges [14].Title = "Mariachi Party";
		GameManager.Data.Challenges [14].Description = "Run over 3 mariachi zombies!";
		GameManager.Data.Challenges [14].ChallengeType = ChallengeType.KilledZombies;
		GameManager.Data.Challenges [14].Unlocked = false;
		GameManager.Data.Challenges [14].Reached = false;
		
		GameManager.Data.Challenges [14].SafeLane = 0;
		GameManager.Data.Challenges [14].CarLane = 0;
		GameManager.Data.Challenges [14].PosLane = 0;
		GameManager.Data.Challenges [14].TotalLane = 0;
		GameManager.Data.Challenges [14].CollectedCoins = 0;
		GameManager.Data.Challenges [14].KilledZombies = 3;
		// Mariachi target 3, matching the ZombieType set in SetupMariachi.
		GameManager.Data.Challenges [14].ZombieType = ZombieType.Mariachi;
		GameManager.Data.Challenges [14].Reward = 600;
	}
	
	//Challenge16
	private void SetupChallenge16()
	{
		GameManager.Data.Challenges [15].Id = 15;
		GameManager.Data.Challenges [15].Title = "Massacre";
		GameManager.Data.Challenges [15].Description = "Run over 50 zombies!";
		GameManager.Data.Challenges [15].ChallengeType = ChallengeType.KilledZombies;
		GameManager.Data.Challenges [15].Unlocked = false;
		GameManager.Data.Challenges [15].Reached = false;
		
		GameManager.Data.Challenges [15].SafeLane = 0;
		GameManager.Data.Challenges [15].CarLane = 0;
		GameManager.Data.Challenges [15].PosLane = 0;
		GameManager.Data.Challenges [15].TotalLane = 0;
		GameManager.Data.Challenges [15].CollectedCoins = 0;
		// Any-type kill goal of 50, between 25 at index 8 and 150 at index 21.
		GameManager.Data.Challenges [15].KilledZombies = 50;
		GameManager.Data.Challenges [15].ZombieType = ZombieType.Any;
		GameManager.Data.Challenges [15].Reward = 700;
	}
	
	//Challenge17
	private void SetupChallenge17()
	{
		GameManager.Data.Challenges [16].Id = 16;
		GameManager.Data.Challenges [16].Title = "Race";
		GameManager.Data.Challenges [16].Description = "Move 500 steps!";
		GameManager.Data.Challenges [16].ChallengeType = ChallengeType.TotalLane;
		GameManager.Data.Challenges [16].Unlocked = false;
		GameManager.Data.Challenges [16].Reached = false;
		
		GameManager.Data.Challenges [16].SafeLane = 0;
		GameManager.Data.Challenges [16].CarLane = 0;
		GameManager.Data.Challenges [16].PosLane = 0;
		// TotalLane target 500; reward 700 equals that of index 15.
		GameManager.Data.Challenges [16].TotalLane = 500;
		GameManager.Data.Challenges [16].CollectedCoins = 0;
		GameManager.Data.Challenges [16].KilledZombies = 0;
		GameManager.Data.Challenges [16].ZombieType = ZombieType.Any;
		GameManager.Data.Challenges [16].Reward = 700;
	}

	//Challenge18
	private void SetupChallenge18()
	{
		GameManager.Data.Challenges [17].Id = 17;
		GameManager.Data.Challenges [17].Title = "Fashion Party";
		GameManager.Data.Challenges [17].Description = "Run over 50 hipster zombies!";
		GameManager.Data.Challenges [17].ChallengeType = ChallengeType.KilledZombies;
		GameManager.Data.Challenges [17].Unlocked = false;
		GameManager.Data.Challenges [17].Reached = false;
		
		GameManager.Data.Challenges [17].SafeLane = 0;
		GameManager.Data.Challenges [17].CarLane = 0;
		GameManager.Data.Challenges [17].PosLane = 0;
		GameManager.Data.Challenges [17].TotalLane = 0;
		GameManager.Data.Challenges [17].CollectedCoins = 0;
		GameManager.Data.Challenges [17].KilledZombies = 50;
		// Same type as index 7, with ten times the kills, 50 instead of 5.
		GameManager.Data.Challenges [17].ZombieType = ZombieType.Hipster;
		GameManager.Data.Challenges [17].Reward = 750;
	}

	//Challenge19
	private void SetupChallenge19()
	{
		GameManager.Data.Challenges [18].Id = 18;
		GameManager.Data.Challenges [18].Title = "Wrestling";
		GameManager.Data.Challenges [18].Description = "Run over 5 wrestler zombies!";
		GameManager.Data.Challenges [18].ChallengeType = ChallengeType.KilledZombies;
		GameManager.Data.Challenges [18].Unlocked = false;
		GameManager.Data.Challenges [18].Reached = false;
		
		GameManager.Data.Challenges [18].SafeLane = 0;
		GameManager.Data.Challenges [18].CarLane = 0;
		GameManager.Data.Challenges [18].PosLane = 0;
		GameManager.Data.Challenges [18].TotalLane = 0;
		GameManager.Data.Challenges [18].CollectedCoins = 0;
		// Wrestler target 5, matching the ZombieType set in SetupWrestler.
		GameManager.Data.Challenges [18].KilledZombies = 5;
		GameManager.Data.Challenges [18].ZombieType = ZombieType.Wrestler;
		GameManager.Data.Challenges [18].Reward = 750;
	}

	//Challenge20
	private void SetupChallenge20()
	{
		GameManager.Data.Challenges [19].Id = 19;
		GameManager.Data.Challenges [19].Title = "Punisher";
		GameManager.Data.Challenges [19].Description = "Run over 25 policeman zombies!";
		GameManager.Data.Challenges [19].ChallengeType = ChallengeType.KilledZombies;
		GameManager.Data.Challenges [19].Unlocked = false;
		GameManager.Data.Challenges [19].Reached = false;
		
		GameManager.Data.Challenges [19].SafeLane = 0;
		GameManager.Data.Challenges [19].CarLane = 0;
		GameManager.Data.Challenges [19].PosLane = 0;
		GameManager.Data.Challenges [19].TotalLane = 0;
		GameManager.Data.Challenges [19].CollectedCoins = 0;
		// Policeman target 25, five times the goal of index 11.
		GameManager.Data.Challenges [19].KilledZombies = 25;
		GameManager.Data.Challenges [19].ZombieType = ZombieType.Policeman;
		GameManager.Data.Challenges [19].Reward = 800;
	}

	//Challenge21
	private void SetupChallenge21()
	{
		GameManager.Data.Challenges [20].Id = 20;
		GameManager.Data.Challenges [20].Title = "Endless race";
		GameManager.Data.Challenges [20].Description = "Move 1000 steps!";
		GameManager.Data.Challenges [20].ChallengeType = ChallengeType.TotalLane;
		GameManager.Data.Challenges [20].Unlocked = false;
		GameManager.Data.Challenges [20].Reached = false;
		
		GameManager.Data.Challenges [20].SafeLane = 0;
		GameManager.Data.Challenges [20].CarLane = 0;
		GameManager.Data.Challenges [20].PosLane = 0;
		// Largest TotalLane goal in the list, 1000.
		GameManager.Data.Challenges [20].TotalLane = 1000;
		GameManager.Data.Challenges [20].CollectedCoins = 0;
		GameManager.Data.Challenges [20].KilledZombies = 0;
		GameManager.Data.Challenges [20].ZombieType = ZombieType.Any;
		GameManager.Data.Challenges [20].Reward = 800;
	}

	//Challenge22
	private void SetupChallenge22()
	{
		GameManager.Data.Challenges [21].Id = 21;
		GameManager.Data.Challenges [21].Title = "Genocide";
		GameManager.Data.Challenges [21].Description = "Run over 150 zombies!";
		GameManager.Data.Challenges [21].ChallengeType = ChallengeType.KilledZombies;
		GameManager.Data.Challenges [21].Unlocked = false;
		GameManager.Data.Challenges [21].Reached = false;
		
		GameManager.Data.Challenges [21].SafeLane = 0;
		GameManager.Data.Challenges [21].CarLane = 0;
		GameManager.Data.Challenges [21].PosLane = 0;
		GameManager.Data.Challenges [21].TotalLane = 0;
		GameManager.Data.Challenges [21].CollectedCoins = 0;
		// Largest Any-type kill goal in the list, 150.
		GameManager.Data.Challenges [21].KilledZombies = 150;
		GameManager.Data.Challenges [21].ZombieType = ZombieType.Any;
		GameManager.Data.Challenges [21].Reward = 850;
	}

	//Challenge23
	private void SetupChallenge23()
	{
		GameManager.Data.Challenges [22].Id = 22;
		GameManager.Data.Challenges [22].Title = "Bodybuilder";
		GameManager.Data.Challenges [22].Description = "Run over 5 muscleman zombies!";
		GameManager.Data.Challenges [22].ChallengeType = ChallengeType.KilledZombies;
		GameManager.Data.Challenges [22].Unlocked = false;
		GameManager.Data.Challenges [22].Reached = false;
		
		GameManager.Data.Challenges [22].SafeLane = 0;
		GameManager.Data.Challenges [22].CarLane = 0;
		GameManager.Data.Challenges [22].PosLane = 0;
		GameManager.Data.Challenges [22].TotalLane = 0;
		GameManager.Data.Challenges [22].CollectedCoins = 0;
		GameManager.Data.Challenges [22].KilledZombies = 5;
		// The goal is tied to ZombieType.Pepo. Description and ZombieType are set independently,
		// so changing either one leaves the other as it is.
		GameManager.Data.Challenges [22].ZombieType = ZombieType.Pepo;
		GameManager.Data.Challenges [22].Reward = 850;
	}

	//Challenge24
	private void SetupChallenge24()
	{
		GameManager.Data.Challenges [23].Id = 23;
		GameManager.Data.Challenges [23].Title = "Made of gold";
		GameManager.Data.Challenges [23].Description = "Collect 300 coins!";
		GameManager.Data.Challenges [23].ChallengeType = ChallengeType.CollectedCoins;
		GameManager.Data.Challenges [23].Unlocked = false;
		GameManager.Data.Challenges [23].Reached = false;
		
		GameManager.Data.Challenges [23].SafeLane = 0;
		GameManager.Data.Challenges [23].CarLane = 0;
		GameManager.Data.Challenges [23].PosLane = 0;
		GameManager.Data.Challenges [23].TotalLane = 0;
		// Largest CollectedCoins goal, 300.
		GameManager.Data.Challenges [23].CollectedCoins = 300;
		GameManager.Data.Challenges [23].KilledZombies = 0;
		GameManager.Data.Challenges [23].ZombieType = ZombieType.Any;
		GameManager.Data.Challenges [23].Reward = 900;
	}

	//Challenge25
	private void SetupChallenge25()
	{
		// Last entry, index 24, the highest index the 25-entry list created in CreateData can
		// hold.
		GameManager.Data.Challenges [24].Id = 24;
		GameManager.Data.Challenges [24].Title = "Suicide";
		GameManager.Data.Challenges [24].Description = "Cross 1000 car lanes!";
		GameManager.Data.Challenges [24].ChallengeType = ChallengeType.CarLane;
		GameManager.Data.Challenges [24].Unlocked = false;
		GameManager.Data.Challenges [24].Reached = false;
		
		GameManager.Data.Challenges [24].SafeLane = 0;
		// Largest CarLane goal, 1000, with the top reward of 950 below.
		GameManager.Data.Challenges [24].CarLane = 1000;
		GameManager.Data.Challenges [24].PosLane = 0;
		GameManager.Data.Challenges [24].TotalLane = 0;
		GameManager.Data.Challenges [24].CollectedCoins = 0;
		GameManager.Data.Challenges [24].KilledZombies = 0;
		GameManager.Data.Challenges [24].ZombieType = ZombieType.Any;
		GameManager.Data.Challenges [24].Reward = 950;
	}
	
	//Inicializa los niveles
	//Inicializa la data de Levels
	private void SetupLevels()
	{
		//Level
		SetupLevel1 ();
	}
	
	//Level1
	private void SetupLevel1()
	{
		GameManager.Data.Levels [0].Name = "Level1";
		GameManager.Data.Levels [0].MaxZombies = 3;
		GameManager.Data.Levels [0].MaxCoins = 5;
		GameManager.Data.Levels [0].LevelUnlock = true;
	}
	
	//Generico
	private void SetupGenerico()
	{
		// Each zombie Setup method builds one Zombie and appends it to the zombies field. Running
		// it twice in one CreateData would add a second entry of the same type.
		Zombie zGeneric = new Zombie (); 
		zGeneric.Name = "Generico";
		zGeneric.ZombieType = ZombieType.Generico;
		// Per-type rewards: Generico 10, Turist and Hipster 15, Policeman 20, Mariachi 30,
		// Wrestler 40, Pepo 50.
		zGeneric.Reward = 10;
		// WaitForCars is true and DestroyDistance is 5 for all seven types set up in this class.
		zGeneric.WaitForCars = true;
		// RequiredDistance is 0 only for Generico, Turist and Hipster. The others use 50, 100, 200
		// and 300 as set in their methods.
		zGeneric.RequiredDistance = 0;
		zGeneric.DestroyDistance = 5;
		// Added first, so Generico is entry 0 of zombies.
		zombies.Add (zGeneric);
	}
	
	//Turist
	private void SetupTurist()
	{
		Zombie zTurist = new Zombie (); 
		zTurist.Name = "Turist";
		zTurist.ZombieType = ZombieType.Turist;
		// Same reward as Hipster; the two types differ here only in Name and ZombieType.
		zTurist.Reward = 15;
		zTurist.WaitForCars = true;
		zTurist.RequiredDistance = 0;
		zTurist.DestroyDistance = 5;
		zombies.Add (zTurist);
	}
	
	//Hipster
	private void SetupHipster()
	{
		Zombie zHipster = new Zombie (); 
		zHipster.Name = "Hipster";
		zHipster.ZombieType = ZombieType.Hipster;
		zHipster.Reward = 15;
		zHipster.WaitForCars = true;
		zHipster.RequiredDistance = 0;
		zHipster.DestroyDistance = 5;
		zombies.Add (zHipster);
	}
	
	//Mariachi
	private void SetupMariachi()
	{
		Zombie zMariachi = new Zombie (); 
		zMariachi.Name = "Mariachi";
		zMariachi.ZombieType = ZombieType.Mariachi;
		zMariachi.Reward = 30;
		zMariachi.WaitForCars = true;
		// RequiredDistance 100, the second smallest nonzero value after Policeman's 50.
		zMariachi.RequiredDistance = 100;
		zMariachi.DestroyDistance = 5;
		zombies.Add (zMariachi);
	}
	
	//Pepo
	private void SetupPepo()
	{
		Zombie zPepo = new Zombie (); 
		zPepo.Name = "Pepo";
		zPepo.ZombieType = ZombieType.Pepo;
		zPepo.Reward = 50;
		zPepo.WaitForCars = true;
		// Highest RequiredDistance, 300, paired with the highest reward, 50.
		zPepo.RequiredDistance = 300;
		zPepo.DestroyDistance = 5;
		zombies.Add (zPepo);
	}
	
	//Wrestler
	private void SetupWrestler()
	{
		Zombie zWrestler = new Zombie (); 
		zWrestler.Name = "Wrestler";
		zWrestler.ZombieType = ZombieType.Wrestler;
		zWrestler.Reward = 40;
		zWrestler.WaitForCars = true;
		// RequiredDistance 200, between Mariachi's 100 and Pepo's 300.
		zWrestler.RequiredDistance = 200;
		zWrestler.DestroyDistance = 5;
		zombies.Add (zWrestler);
	}
	
	//Policeman
	private void SetupPoliceman()
	{
		Zombie zPoliceman = new Zombie (); 
		zPoliceman.Name = "Policeman";
		zPoliceman.ZombieType = ZombieType.Policeman;
		zPoliceman.Reward = 20;
		zPoliceman.WaitForCars = true;
		// RequiredDistance 50, the smallest nonzero value, with reward 20.
		zPoliceman.RequiredDistance = 50;
		zPoliceman.DestroyDistance = 5;
		zombies.Add (zPoliceman);
	}
	
	//Setup Nino Male
	private void SetupNino()
	{
		//Upgrades
		string kUpgradeSpeed = "Speed";
		// These six key strings are shared by NextUpgradeId, NinoProps, Upgrades and
		// UpgradesPrices. A rename must be made in all four, and again in SetupNina, which
		// declares its own copies.
		string kUpgradeTrees = "Trees";
		string kUpgradeSpeedZombie = "SpeedZombie";
		string kUpgradeWaitZombie = "WaitZombie";
		string kUpgradeCoinsFreq = "CoinsFreq";
		string kUpgradeHeartFreq = "HeartFreq";

		// This method never assigns NextUpgradeId, so the Add calls below need it to already
		// return a dictionary.
		Nino nino = new Nino (); 
		//Id
		nino.ID = 0;
		//Name
		nino.NinoName = "Nino";

		//Price
		nino.Price = 0;

		//UnlockPrice
		nino.UnlockPrice = 0;
		
		//Description
		nino.Description = string.Empty;
		
		//PlayerState
		nino.PlayerState = PlayerState.Locked;

		//NextUpgrades
		//Speed
		nino.NextUpgradeId.Add(kUpgradeSpeed, 0);
		//Trees
		nino.NextUpgradeId.Add(kUpgradeTrees, 0);
		//SpeedZombie
		nino.NextUpgradeId.Add(kUpgradeSpeedZombie, 0);
		//WaitZombie
		nino.NextUpgradeId.Add(kUpgradeWaitZombie, 0);
		//CoinsFreq
		nino.NextUpgradeId.Add(kUpgradeCoinsFreq, 0);
		//HeartFreq
		nino.NextUpgradeId.Add(kUpgradeHeartFreq, 0);

		//Props
		SerializableDictionary<string, float> ninoProps = new SerializableDictionary<string, float>();
		//Speed
		ninoProps.Add(kUpgradeSpeed, 1.7f);
		//Trees
		ninoProps.Add(kUpgradeTrees, 0f);
		//SpeedZombie
		ninoProps.Add(kUpgradeSpeedZombie, 0);
		//WaitZombie
		ninoProps.Add(kUpgradeWaitZombie, 1f);
		//CoinsFreq
		ninoProps.Add (kUpgradeCoinsFreq, 0);
		//HeartFreq
		ninoProps.Add (kUpgradeHeartFreq, 0);
		// Starting values per key: Speed 1.7, WaitZombie 1, and 0 for Trees, SpeedZombie,
		// CoinsFreq and HeartFreq. Each key starts at upgrade position 0 in NextUpgradeId.
		nino.NinoProps = ninoProps;
		
		//Upgrades
		SerializableDictionary<string, List<float>> upgrades = new SerializableDictionary<string, List<float>>();
		
		//Speed Upgrades
		List<float> speedList = new List<float>();
		// Six equal Speed steps of 0.15, which sum to 0.9. Every list in Upgrades has six entries,
		// as does every price list in UpgradesPrices.
		speedList.Add (0.15f);
		speedList.Add (0.15f);
		speedList.Add (0.15f);
		speedList.Add (0.15f);
		speedList.Add (0.15f);
		speedList.Add (0.15f);
		upgrades.Add (kUpgradeSpeed, speedList);
		
		//Trees Upgrades
		List<float> treesList = new List<float>();
		// Unlike the other keys, Trees steps rise from 1 to 6 instead of repeating one value.
		treesList.Add (1);
		treesList.Add (2);
		treesList.Add (3);
		treesList.Add (4);
		treesList.Add (5);
		treesList.Add (6);
		upgrades.Add (kUpgradeTrees, treesList);
		
		//kUpgradeSpeedZombie Upgrades
		List<float> speedZombieList = new List<float>();
		// SpeedZombie steps are 0.05 each, the smallest step of the six keys.
		speedZombieList.Add (0.05f);
		speedZombieList.Add (0.05f);
		speedZombieList.Add (0.05f);
		speedZombieList.Add (0.05f);
		speedZombieList.Add (0.05f);
		speedZombieList.Add (0.05f);
		upgrades.Add (kUpgradeSpeedZombie, speedZombieList);
		
		//kUpgradeWaitZombie Upgrades
		List<float> waitZombieList = new List<float>();
		// WaitZombie, CoinsFreq and HeartFreq all use steps of 0.1.
		waitZombieList.Add (0.1f);
		waitZombieList.Add (0.1f);
		waitZombieList.Add (0.1f);
		waitZombieList.Add (0.1f);
		waitZombieList.Add (0.1f);
		waitZombieList.Add (0.1f);
		upgrades.Add (kUpgradeWaitZombie, waitZombieList);

		//kUpgradeCoinsFreq Upgrades
		List<float> coinFreqList = new List<float> ();
		// CoinsFreq steps match the WaitZombie and HeartFreq steps, 0.1 six times.
		coinFreqList.Add (0.1f);
		coinFreqList.Add (0.1f);
		coinFreqList.Add (0.1f);
		coinFreqList.Add (0.1f);
		coinFreqList.Add (0.1f);
		coinFreqList.Add (0.1f);
		upgrades.Add(kUpgradeCoinsFreq, coinFreqList);

		//kUpgradeHeartFreq Upgrades
		List<float> heartFreqList = new List<float> ();
		// Last key added; all six keys now appear in upgrades in the same order as in
		// NextUpgradeId and NinoProps.
		heartFreqList.Add (0.1f);
		heartFreqList.Add (0.1f);
		heartFreqList.Add (0.1f);
		heartFreqList.Add (0.1f);
		heartFreqList.Add (0.1f);
		heartFreqList.Add (0.1f);
		upgrades.Add(kUpgradeHeartFreq, heartFreqList);

		// Holds one six-entry step list for each of the six keys.
		nino.Upgrades = upgrades;
		
		//UpgradePrices
		SerializableDictionary<string, List<int>> upgradePrices = new SerializableDictionary<string, List<int>>();
		
		//Speed Upgrades
		List<int> speedPriceList = new List<int>();
		// Speed prices climb roughly two- to twofold per step, from 450 to 25000, totalling 46400
		// for all six.
		speedPriceList.Add (450);
		speedPriceList.Add (1000);
		speedPriceList.Add (2450);
		speedPriceList.Add (5500);
		speedPriceList.Add (12000);
		speedPriceList.Add (25000);
		upgradePrices.Add (kUpgradeSpeed, speedPriceList);
		
		//Trees Upgrades
		List<int> treesPriceList = new List<int>();
		// Trees prices total 20850, the second cheapest full set after CoinsFreq.
		treesPriceList.Add (300);
		treesPriceList.Add (550);
		treesPriceList.Add (1100);
		treesPriceList.Add (2350);
		treesPriceList.Add (5000);
		treesPriceList.Add (11550);
		upgradePrices.Add (kUpgradeTrees, treesPriceList);
		
		//SpeedZombie Upgrades
		List<int> speedZombiePriceList = new List<int>();
		// SpeedZombie prices total 34550.
		speedZombiePriceList.Add (450);
		speedZombiePriceList.Add (900);
		speedZombiePriceList.Add (1950);
		speedZombiePriceList.Add (4100);
		speedZombiePriceList.Add (8650);
		speedZombiePriceList.Add (18500);
		upgradePrices.Add (kUpgradeSpeedZombie, speedZombiePriceList);
		
		//kUpgradeWaitZombie Upgrades
		List<int> waitZombiePriceList = new List<int>();
		// WaitZombie prices total 38200.
		waitZombiePriceList.Add (500);
		waitZombiePriceList.Add (1050);
		waitZombiePriceList.Add (2200);
		waitZombiePriceList.Add (4550);
		waitZombiePriceList.Add (9800);
		waitZombiePriceList.Add (20100);
		upgradePrices.Add (kUpgradeWaitZombie, waitZombiePriceList);

		//kUpgradeCoinsFreq Upgrades
		List<int> coinsPriceList = new List<int>();
		// CoinsFreq prices are the cheapest set, starting at 325 and totalling 23265.
		coinsPriceList.Add (325);
		coinsPriceList.Add (590);
		coinsPriceList.Add (1250);
		coinsPriceList.Add (2600);
		coinsPriceList.Add (5850);
		coinsPriceList.Add (12650);
		upgradePrices.Add (kUpgradeCoinsFreq, coinsPriceList);

		//kUpgradeHeartFreq Upgrades
		List<int> heartPriceList = new List<int>();
		// HeartFreq prices total 45700, close to Speed's 46400.
		heartPriceList.Add (500);
		heartPriceList.Add (1100);
		heartPriceList.Add (2450);
		heartPriceList.Add (5300);
		heartPriceList.Add (11850);
		heartPriceList.Add (24500);
		upgradePrices.Add (kUpgradeHeartFreq, heartPriceList);

		// Six price lists, one per key, each with six entries to match the six step values in
		// Upgrades.
		nino.UpgradesPrices = upgradePrices;
		
		//Add the Nino object
		ninos.Add (nino);
	}
	
	//Setup Nina Female
	private void SetupNina()
	{
		//Upgrades
		string kUpgradeSpeed = "Speed";
		// Same six key strings as SetupNino, declared again locally; both copies must stay
		// identical for the two characters to use the same keys.
		string kUpgradeTrees = "Trees";
		string kUpgradeSpeedZombie = "SpeedZombie";
		string kUpgradeWaitZombie = "WaitZombie";
		string kUpgradeCoinsFreq = "CoinsFreq";
		string kUpgradeHeartFreq = "HeartFreq";
		
		// Apart from NinoName, every value set below matches SetupNino, so a balance change to one
		// character needs the same edit here to keep them equal.
		Nino nino = new Nino (); 
		//Id
		nino.ID = 0;
		//Name
		nino.NinoName = "Nina";
		
		//Price
		nino.Price = 0;
		
		//UnlockPrice
		nino.UnlockPrice = 0;
		
		//Description
		nino.Description = string.Empty;
		
		//PlayerState
		nino.PlayerState = PlayerState.Locked;
		
		//NextUpgrades
		//Speed
		nino.NextUpgradeId.Add(kUpgradeSpeed, 0);
		//Trees
		nino.NextUpgradeId.Add(kUpgradeTrees, 0);
		//SpeedZombie
		nino.NextUpgradeId.Add(kUpgradeSpeedZombie, 0);
		//WaitZombie
		nino.NextUpgradeId.Add(kUpgradeWaitZombie, 0);
		//CoinsFreq
		nino.NextUpgradeId.Add(kUpgradeCoinsFreq, 0);
		//HeartFreq
		nino.NextUpgradeId.Add(kUpgradeHeartFreq, 0);
		
		//NinoProps
		SerializableDictionary<string, float> ninoProps = new SerializableDictionary<string, float>();
		//Speed
		ninoProps.Add(kUpgradeSpeed, 1.7f);
		//Trees
		ninoProps.Add(kUpgradeTrees, 0f);
		//SpeedZombie
		ninoProps.Add(kUpgradeSpeedZombie, 0);
		//WaitZombie
		ninoProps.Add(kUpgradeWaitZombie, 1f);
		//CoinsFreq
		ninoProps.Add (kUpgradeCoinsFreq, 0);
		//HeartFreq
		ninoProps.Add (kUpgradeHeartFreq, 0);
		// Same starting values as Nino: Speed 1.7, WaitZombie 1, the other four 0.
		nino.NinoProps = ninoProps;
		
		//Upgrades
		SerializableDictionary<string, List<float>> upgrades = new SerializableDictionary<string, List<float>>();
		
		//Speed Upgrades
		List<float> speedList = new List<float>();
		// Same six steps of 0.15 as Nino's Speed list.
		speedList.Add (0.15f);
		speedList.Add (0.15f);
		speedList.Add (0.15f);
		speedList.Add (0.15f);
		speedList.Add (0.15f);
		speedList.Add (0.15f);
		upgrades.Add (kUpgradeSpeed, speedList);
		
		//Trees Upgrades
		List<float> treesList = new List<float>();
		// Trees steps 1 to 6, as for Nino.
		treesList.Add (1);
		treesList.Add (2);
		treesList.Add (3);
		treesList.Add (4);
		treesList.Add (5);
		treesList.Add (6);
		upgrades.Add (kUpgradeTrees, treesList);
		
		//kUpgradeSpeedZombie Upgrades
		List<float> speedZombieList = new List<float>();
		speedZombieList.Add (0.05f);
		speedZombieList.Add (0.05f);
		speedZombieList.Add (0.05f);
		speedZombieList.Add (0.05f);
		speedZombieList.Add (0.05f);
		speedZombieList.Add (0.05f);
		upgrades.Add (kUpgradeSpeedZombie, speedZombieList);
		
		//kUpgradeWaitZombie Upgrades
		List<float> waitZombieList = new List<float>();
		waitZombieList.Add (0.1f);
		waitZombieList.Add (0.1f);
		waitZombieList.Add (0.1f);
		waitZombieList.Add (0.1f);
		waitZombieList.Add (0.1f);
		waitZombieList.Add (0.1f);
		upgrades.Add (kUpgradeWaitZombie, waitZombieList);
		
		//kUpgradeCoinsFreq Upgrades
		List<float> coinFreqList = new List<float> ();
		coinFreqList.Add (0.1f);
		coinFreqList.Add (0.1f);
		coinFreqList.Add (0.1f);
		coinFreqList.Add (0.1f);
		coinFreqList.Add (0.1f);
		coinFreqList.Add (0.1f);
		upgrades.Add(kUpgradeCoinsFreq, coinFreqList);
		
		//kUpgradeHeartFreq Upgrades
		List<float> heartFreqList = new List<float> ();
		heartFreqList.Add (0.1f);
		heartFreqList.Add (0.1f);
		heartFreqList.Add (0.1f);
		heartFreqList.Add (0.1f);
		heartFreqList.Add (0.1f);
		heartFreqList.Add (0.1f);
		upgrades.Add(kUpgradeHeartFreq, heartFreqList);
		
		// Same step tables as Nino, built as separate list objects.
		nino.Upgrades = upgrades;
		
		//UpgradePrices
		SerializableDictionary<string, List<int>> upgradePrices = new SerializableDictionary<string, List<int>>();
		
		//Speed Upgrades
		List<int> speedPriceList = new List<int>();
		// Same Speed prices as Nino, 450 up to 25000, totalling 46400.
		speedPriceList.Add (450);
		speedPriceList.Add (1000);
		speedPriceList.Add (2450);
		speedPriceList.Add (5500);
		speedPriceList.Add (12000);
		speedPriceList.Add (25000);
		upgradePrices.Add (kUpgradeSpeed, speedPriceList);
		
		//Trees Upgrades
		List<int> treesPriceList = new List<int>();
		treesPriceList.Add (300);
		treesPriceList.Add (550);
		treesPriceList.Add (1100);
		treesPriceList.Add (2350);
		treesPriceList.Add (5000);
		treesPriceList.Add (11550);
		upgradePrices.Add (kUpgradeTrees, treesPriceList);
		
		//SpeedZombie Upgrades
		List<int> speedZombiePriceList = new List<int>();
		speedZombiePriceList.Add (450);
		speedZombiePriceList.Add (900);
		speedZombiePriceList.Add (1950);
		speedZombiePriceList.Add (4100);
		speedZombiePriceList.Add (8650);
		speedZombiePriceList.Add (18500);
		upgradePrices.Add (kUpgradeSpeedZombie, speedZombiePriceList);
		
		//kUpgradeWaitZombie Upgrades
		List<int> waitZombiePriceList = new List<int>();
		waitZombiePriceList.Add (500);
		waitZombiePriceList.Add (1050);
		waitZombiePriceList.Add (2200);
		waitZombiePriceList.Add (4550);
		waitZombiePriceList.Add (9800);
		waitZombiePriceList.Add (20100);
		upgradePrices.Add (kUpgradeWaitZombie, waitZombiePriceList);
		
		//kUpgradeCoinsFreq Upgrades
		List<int> coinsPriceList = new List<int>();
		// Same CoinsFreq prices as Nino, totalling 23265.
		coinsPriceList.Add (325);
		coinsPriceList.Add (590);
		coinsPriceList.Add (1250);
		coinsPriceList.Add (2600);
		coinsPriceList.Add (5850);
		coinsPriceList.Add (12650);
		upgradePrices.Add (kUpgradeCoinsFreq, coinsPriceList);
		
		//kUpgradeHeartFreq Upgrades
		List<int> heartPriceList = new List<int>();
		heartPriceList.Add (500);
		heartPriceList.Add (1100);
		heartPriceList.Add (2450);
		heartPriceList.Add (5300);
		heartPriceList.Add (11850);
		heartPriceList.Add (24500);
		upgradePrices.Add (kUpgradeHeartFreq, heartPriceList);
		
		// Price tables match Nino's key for key, six entries each.
		nino.UpgradesPrices = upgradePrices;
		
		//Add the Nino object
		ninos.Add (nino);
	}
}
