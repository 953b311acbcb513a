/*
 * Runs one play session of an endless lane-crossing game. It spawns the selected character,
 * streams lanes ahead of the camera from weighted random lists, and scatters flowers, coins,
 * zombies and hearts on safe lanes. It counts steps, pickups and kills against the current
 * challenge, then drives the revive and game-over sequence. Start builds the weighted lists,
 * pre-creates lanes and opens paused. LateUpdate then spawns one lane and drops the oldest
 * whenever the camera nears the end, and picks a difficulty level from totalSteps that later lane
 * spawns read. Persistent values (coins, hearts, settings, challenges) live in GameManager.Data
 * and are written out by DataManager.Save at game over and when leaving the scene.
 */
using Prime31;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.Advertisements;
using ChartboostSDK;

public class GameController : MonoBehaviour
{
	/// <summary>
	/// Each Lane is added laneChance times, so a uniform index draw is weighted: chances 3 and 1
	/// give the first lane a 3-in-4 pick. Every lane-choosing method returns an index into this
	/// list.
	/// </summary>
	internal List<Lane> lanesList = new List<Lane>();
	/// <summary>
	/// Same weighting as lanesList, built from each drop's dropChance.
	/// </summary>
	internal List<Transform> objectDropList = new List<Transform>();
	public List<GameObject> flowerDrops = new List<GameObject>();
	/// <summary>
	/// Half-width of the z slots items may take; the int Random.Range excludes its maximum, so 4
	/// yields slots -4 through 3.
	/// </summary>
	public int objectDropOffset = 4;
	/// <summary>
	/// Both the number of lanes built in Start and the x distance ahead of the camera that
	/// LateUpdate keeps filled.
	/// </summary>
	public int precreateLanes = 20;
	/// <summary>
	/// X at which the next lane spawns; each lane adds its laneWidth. It starts below zero, so the
	/// first lanes sit behind the start, are forced safe and are not recorded in tempLanesType.
	/// </summary>
	public float nextLanePosition = -5f;

	public string coinsPlayerPrefs = "Coins";

	public float gameSpeed = 1f;
	public Transform[] players;

	private Transform playerObject;
	public Transform cameraObject;
	public Transform moveLimits;
	private float lastCamPos;

	public string mainMenuLevelName = "MainMenu";
	
	public List<Lane> lanes;
	public List<ObjectDrop> objectDrops;
	/// <summary>
	/// Kill counts per zombie type for the current challenge. Start adds a zero for every enum
	/// value, so indexing by any ZombieType never throws; the Any slot mirrors the run total.
	/// </summary>
	private Dictionary<ZombieType, int> _killedZombies = new Dictionary<ZombieType, int>();

	public List<ZombieDrop> zombieDrops;
	public GameObject heartDrops;
	
	private int score;

	public HudLabels labels = new HudLabels();
	public PanelObjects panels = new PanelObjects();
	public IconObjects icons = new IconObjects();
	public ButtonRefs buttons = new ButtonRefs();
	public SpriteRefs sprites = new SpriteRefs();
	
	/// <summary>
	/// totalSteps covers the whole run and indexes tempLanesType; the next four counters feed
	/// challenges and are reset by NextChallenge.
	/// </summary>
	private int totalSteps;
	private int safeSteps;
	private int carSteps;
	private int posSteps;
	private int collectedCoins;
	private int killedZombies;
	internal bool isGameOver;
	/// <summary>
	/// Reused as a loop counter in Start; CreateLane declares its own local with this name.
	/// </summary>
	internal int index; //lanes index;

	public Text fpsText;
	
	private Challenge currentChallenge;
	/// <summary>
	/// Revive cost in hearts: it starts at 0 and GameOver doubles it with a floor of 1, so
	/// successive deaths cost 1, 2, 4, 8.
	/// </summary>
	private int rebornHearts;
	/// <summary>
	/// Sum of zombie rewards this run, paid out at game over and doubled when X2Coins is set.
	/// </summary>
	private int totalReward;
	
	/// <summary>
	/// Set by the first AddStep; ShowHelp waits on it before moving past the tap hint.
	/// </summary>
	private bool moveForward;

	public List<Sprite> challengeIcons;

	public GameObject swipeManager;
	public GameObject tapManager;
	public GameObject dpadManager;
	public Light light;

	private bool newRecordShowed;
	private bool isCheckedFPS;
	/// <summary>
	/// Consecutive frames under 20 fps, counted by CheckFPS.
	/// </summary>
	private int tries;
	
	/// <summary>
	/// Latched true once an ad reports ready; _RebornPlayer clears it after a revive.
	/// </summary>
	private bool adReady;

    /// <summary>
    /// Thresholds: an item spawns when Random.value is at least this value, so a lower value means
    /// more frequent spawns. Start lowers both from character properties.
    /// </summary>
    public float coinsFreq = 0.6f;
    public float heartFreq = 0.9f;
	
	private void Awake()
	{
		// Awake runs before any Start, so the new player is registered in GameManager.Data before
		// Start-time code elsewhere reads it.
		GameManager.Data.LastClaxon = 0f;
		GameManager.Data.IsDead = false;
		
		//Player
		playerObject = Instantiate(players[(int)GameManager.Data.NinoType], new Vector3(-1, 0, 0), Quaternion.identity);
		GameManager.Data.PlayerObject = playerObject;
	}
	
	private void Start()
	{
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

		GameObject.Find("AudioManager").SendMessage("StopBGM");
		
		// Every popup starts hidden; the coroutines below show them one at a time.
		panels.gameOver.SetActive(false);
		panels.warning.SetActive(false);
		panels.newRecord.SetActive(false);
		panels.lowMemory.SetActive(false);
		panels.reborn.SetActive(false);
		panels.buttons.SetActive(false);
		buttons.doubler.gameObject.SetActive(false);
		
		labels.coins.text = GameManager.Data.Coins + string.Empty;
		labels.heart.text = GameManager.Data.Heart + string.Empty;
		labels.zombies.text = killedZombies + string.Empty;

		if(GameManager.Data.X2Coins) {
			labels.DoublerText.gameObject.SetActive(true);
		} else {
			labels.DoublerText.gameObject.SetActive(false);
		}
		
		// Lanes named LaneSafe0 take their weight from the character's "Trees" property. This must
		// happen before the weighted list is expanded below, or it has no effect.
		for(index = 0; index < lanes.Count; index++) {
			if(lanes[index].laneObject.name.Contains("LaneSafe0"))
				lanes[index].laneChance = (int)GameManager.Data.Ninos[(int)GameManager.Data.NinoType].NinoProps["Trees"];
		}

		// Example: coinsFreq 0.6 with CoinsFreq property 1 gives 0.6 - 0.6*1*0.5 = 0.3, so coins
		// pass 70% of rolls instead of 40%; heartFreq 0.9 with HeartFreq 1 becomes 0.72.
		coinsFreq -= coinsFreq * GameManager.Data.Ninos[(int)GameManager.Data.NinoType].NinoProps["CoinsFreq"] * 0.5f;
		heartFreq -= heartFreq * GameManager.Data.Ninos[(int)GameManager.Data.NinoType].NinoProps["HeartFreq"] * 0.2f;

		//Para tiempo random
		for(index = 0; index < lanes.Count; index++) {
			// A lane whose laneChance is 0 never enters the list and can never be drawn.
			for(int k = 0; k < lanes[index].laneChance; k++) {
				lanesList.Add(lanes[index]);
			}
		}

		//Para tiempo random
		for(index = 0; index < objectDrops.Count; index++) {
			for(int k = 0; k < objectDrops[index].dropChance; k++) {
				objectDropList.Add(objectDrops[index].droppedObject);
			}
		}

		// Falls back to the object tagged CameraOrbit when nothing is assigned in the inspector.
		if (cameraObject == null) {
			cameraObject = GameObject.FindGameObjectWithTag("CameraOrbit").transform;
		}
		
		lastCamPos = cameraObject.position.x;

		// Pre spawn lanes in play
		CreateLane(precreateLanes);

		// Listeners call the private handlers; the doubler button leaves for the main menu with
		// ShowIAP set.
		buttons.pause.onClick.AddListener(() => {
			Pause ();
		});
		buttons.restart.onClick.AddListener(() => {
			Restart();
		});
		buttons.restart2.onClick.AddListener(() => {
			Restart();
		});
		buttons.home.onClick.AddListener(() => {
			MainMenu(false);
		});
		buttons.home2.onClick.AddListener(() => {
			MainMenu(false);
		});
		buttons.sound.onClick.AddListener(() => {
			SoundOnOff();
		});
		buttons.controls.onClick.AddListener(() => {
			SwipeTap();
		});
		buttons.doubler.onClick.AddListener(() => {
			MainMenu(true);
		});
		buttons.nextChallenge.onClick.AddListener(() => {
			NextChallenge();
		});



		// Must run before anything indexes _killedZombies, including CheckChallengeStatus in the
		// first LateUpdate.
		foreach(ZombieType z in Enum.GetValues(typeof(ZombieType))) {
			_killedZombies.Add(z, 0);
		}
		
		// Has to precede Pause, because Pause calls GetChallengeStats, which reads
		// currentChallenge.
		GetNextChallenge();

		// The session opens paused behind the pause panel; play begins only when Unpause runs.
		Pause();

		//CONTROLES
		if(GameManager.Data.ControlSwipeTap) {
			// Swipe wins if both flags are set; with neither set, tap control is used.
			buttons.controls.GetComponent<Image>().sprite = sprites.swipe;
			swipeManager.SetActive(true);
			dpadManager.SetActive(false);
			tapManager.SetActive(false);
		} else if(GameManager.Data.ControlDPad) {
			buttons.controls.GetComponent<Image>().sprite = sprites.dpad;
			dpadManager.SetActive(true);
			swipeManager.SetActive(false);
			tapManager.SetActive(false);
		} else {
			buttons.controls.GetComponent<Image>().sprite = sprites.tap;
			swipeManager.SetActive(false);
			tapManager.SetActive(true);
			dpadManager.SetActive(false);
		}

		//SONIDO
		if(GameManager.Data.SfxOnOff) {
			buttons.sound.GetComponent<Image>().sprite = sprites.on;
		} else {
			buttons.sound.GetComponent<Image>().sprite = sprites.off;
		}

		// The shadow button gets a listener only when shadows are supported. With shadows on, the
		// light keeps its scene setting; only the off state is forced here.
		if(GameManager.Data.SupportsShadow) {
			labels.shadowSupport.gameObject.SetActive (false);
			buttons.shadow.onClick.AddListener(() => {
				ShadowOnOff();
			});

			if(GameManager.Data.ShadowOnOff) {
				buttons.shadow.GetComponent<Image>().sprite = sprites.on;
			} else {
				buttons.shadow.GetComponent<Image>().sprite = sprites.off;
				light.shadows = LightShadows.None;
			}
		} else {
			labels.shadowSupport.gameObject.SetActive (true);
			buttons.shadow.GetComponent<Image>().sprite = sprites.disable;
		}
	}

	/// <summary>
	/// An ad in progress takes focus without pausing, because the ad callback itself clears
	/// IsPaused when it finishes.
	/// </summary>
	void OnApplicationFocus(bool hasFocus) {
		if(!hasFocus && !GameManager.Data.IsPaused && isGameOver == false && !adShowing) {
			Pause();
		}
	}

	/// <summary>
	/// Cycles swipe, then tap, then d-pad, then back to swipe. It stops the help coroutines by
	/// name, which works because Unpause starts them by string.
	/// </summary>
	private void SwipeTap() 
	{
		AudioManager.Play2D("Click");
		
		StopCoroutine("ShowHelp");
		StopCoroutine("ShowHelpTap");
		
		if(GameManager.Data.ControlSwipeTap) {
			buttons.controls.GetComponent<Image>().sprite = sprites.tap;
			GameManager.Data.ControlSwipeTap = false;
			GameManager.Data.ControlDPad = false;
			swipeManager.SetActive(false);
			tapManager.SetActive(true);
			dpadManager.SetActive(false);

		} else if(GameManager.Data.ControlDPad) {
			buttons.controls.GetComponent<Image>().sprite = sprites.swipe;
			GameManager.Data.ControlSwipeTap = true;
			GameManager.Data.ControlDPad = false;
			swipeManager.SetActive(true);
			tapManager.SetActive(false);
			dpadManager.SetActive(false);

		} else {
			GameManager.Data.ControlSwipeTap = false;
			GameManager.Data.ControlDPad = true;
			buttons.controls.GetComponent<Image>().sprite = sprites.dpad;
			swipeManager.SetActive(false);
			tapManager.SetActive(false);
			dpadManager.SetActive(true);
		}
	}

	private void SoundOnOff()
	{
		AudioManager.Play2D("Click");
		if(GameManager.Data.SfxOnOff) {
			buttons.sound.GetComponent<Image>().sprite = sprites.off;
			GameManager.Data.SfxOnOff = false;
		} else {
			GameManager.Data.SfxOnOff = true;
			buttons.sound.GetComponent<Image>().sprite = sprites.on;
		}
	}

	/// <summary>
	/// Turning shadows back on sets Hard shadows, whatever the light's original setting was.
	/// </summary>
	private void ShadowOnOff()
	{
		AudioManager.Play2D("Click");
		if(GameManager.Data.ShadowOnOff) {
			buttons.shadow.GetComponent<Image>().sprite = sprites.off;
			GameManager.Data.ShadowOnOff = false;
			light.shadows = LightShadows.None;
		} else {
			buttons.shadow.GetComponent<Image>().sprite = sprites.on;
			GameManager.Data.ShadowOnOff = true;
			light.shadows = LightShadows.Hard;
		}
	}

	/// <summary>
	/// Resets the per-challenge counters, but not totalSteps, so a TotalLane challenge still counts
	/// the whole run. It then reloads the challenge and refreshes the game-over panel.
	/// </summary>
	private void NextChallenge()
	{
		safeSteps = 0;
		carSteps = 0;
		collectedCoins = 0;
		posSteps = 0;
		foreach(ZombieType z in Enum.GetValues(typeof(ZombieType))) {
			_killedZombies[z] = 0;
		}
		GetNextChallenge();
		GetChallengeStats2();

		buttons.nextChallenge.gameObject.SetActive(false);
	}

	/// <summary>
	/// Takes the first challenge in list order that is unlocked and not reached. If none qualifies,
	/// currentChallenge keeps its previous value. challenge.Id indexes challengeIcons, so the icon
	/// list must cover every Id.
	/// </summary>
	private void GetNextChallenge()
	{
		foreach(Challenge challenge in GameManager.Data.Challenges) {
			if(challenge.Unlocked && !challenge.Reached) {
				labels.challengeTitle.text = I2.Loc.ScriptLocalization.Get("Reto" + challenge.Id);
				labels.challengeDescription.text = I2.Loc.ScriptLocalization.Get("RetoDesc" + challenge.Id);
				labels.challengeCoins.text = challenge.Reward + string.Empty;
				icons.challenge.sprite = challengeIcons[challenge.Id];

				labels.challengeTitle2.text = I2.Loc.ScriptLocalization.Get("Reto" + challenge.Id);
				labels.challengeDescription2.text = I2.Loc.ScriptLocalization.Get("RetoDesc" + challenge.Id);
				labels.challengeCoins2.text = challenge.Reward + string.Empty;
				icons.challenge2.sprite = challengeIcons[challenge.Id];

				currentChallenge = challenge;

				Debug.Log(challenge.Title);
				break;
			}
		}
	}
	
	/// <summary>
	/// Shown by CheckChallengeStatus when a challenge completes. It hides the other popups first so
	/// only one is visible.
	/// </summary>
	IEnumerator ShowWarningPanel()
	{
		panels.newRecord.SetActive(false);
		panels.lowMemory.SetActive(false);
		AudioManager.Play2D("Plopp");
		panels.warning.SetActive(true);
		
		yield return new WaitForSeconds(2.5f);
		
		// Another popup may have hidden this one during the wait; if so, the hide animation and
		// sound are skipped.
		if(panels.warning.activeSelf) {
			panels.warning.GetComponentInChildren<Animator>().SetTrigger("WarningHideDown");
			AudioManager.Play2D("TakeOff");
			yield return new WaitForSeconds(0.5f);
			panels.warning.SetActive(false);
		}
	}
	
	/// <summary>
	/// Setting newRecordShowed at once keeps LateUpdate from starting this coroutine again on the
	/// next frame.
	/// </summary>
	IEnumerator ShowNewRecordPanel()
	{
		panels.warning.SetActive(false);
		panels.lowMemory.SetActive(false);

		newRecordShowed = true;

		AudioManager.Play2D("NewRecord");		
		panels.newRecord.SetActive(true);
		
		yield return new WaitForSeconds(2.5f);
		
		if(panels.newRecord.activeSelf) {
			panels.newRecord.GetComponentInChildren<Animator>().SetTrigger("WarningHideDown");
			AudioManager.Play2D("TakeOff");
			yield return new WaitForSeconds(0.5f);
			panels.newRecord.SetActive(false);
		}
	}

	/// <summary>
	/// Runs only while shadows are supported, on and unpaused. It shows the low-memory popup once
	/// per session after 20 slow frames in a row.
	/// </summary>
	private void CheckFPS() 
	{
		if(isCheckedFPS || 
		   !GameManager.Data.ShadowOnOff || 
           !GameManager.Data.SupportsShadow || 
           GameManager.Data.IsPaused) return;
		
		// smoothDeltaTime of 0.06 gives about 16.7 fps, which counts as slow; any frame at 20 fps
		// or more resets the streak.
		float fps = 1f / Time.smoothDeltaTime;

		if(fps < 20f) {
			tries++;
		} else {
			tries = 0;
		}
		if(tries < 20) {
			return;
		}

		// When another popup is up, tries stays at 20 or more, so the check repeats each frame
		// until the panel can show.
		if(!panels.newRecord.activeSelf && !panels.warning.activeSelf) {
			StartCoroutine("ShowLowMemoryPanel");
			isCheckedFPS = true;
		}
	}

	IEnumerator ShowLowMemoryPanel()
	{
		panels.newRecord.SetActive(false);
		panels.warning.SetActive(false);
		AudioManager.Play2D("Plopp");		
		panels.lowMemory.SetActive(true);
		
		yield return new WaitForSeconds(2.5f);
		
		if(panels.lowMemory.activeSelf) {
			panels.lowMemory.GetComponentInChildren<Animator>().SetTrigger("WarningHideDown");
			AudioManager.Play2D("TakeOff");
			yield return new WaitForSeconds(0.5f);
			panels.lowMemory.SetActive(false);
		}
	}
	
	/// <summary>
	/// All six thresholds must hold at once; a threshold of 0 is already met.
	/// </summary>
	private void CheckChallengeStatus()
	{
		if(currentChallenge != null && !currentChallenge.Reached) {
			if( totalSteps >= currentChallenge.TotalLane &&
			   safeSteps >= currentChallenge.SafeLane &&
			   carSteps >= currentChallenge.CarLane &&
			   posSteps >= currentChallenge.PosLane &&
			   collectedCoins >= currentChallenge.CollectedCoins &&
			   _killedZombies[currentChallenge.ZombieType] >= currentChallenge.KilledZombies) {
				
				currentChallenge.Reached = true;
				// Unlocks by list position Id + 1, so Challenges must be ordered by Id.
				if(GameManager.Data.Challenges.Count > currentChallenge.Id + 1) {
					GameManager.Data.Challenges[currentChallenge.Id + 1].Unlocked = true;
				}
				
				StartCoroutine(ShowWarningPanel());
			}
		}
	}

	/// <summary>
	/// Fills the pause panel. The slider shows progress as a fraction, for example 7 steps of 20
	/// gives 0.35; a reached challenge shows COMPLETED and a full bar.
	/// </summary>
	private void GetChallengeStats()
	{
		if(currentChallenge == null) {
			Debug.LogWarning("No available challenge");
			return;
		}
		
		if(currentChallenge.Reached) {
			labels.challengeStats.text = "COMPLETED";
			panels.challenge.GetComponentInChildren<Slider>().value = 1f;
		} else {
			switch(currentChallenge.ChallengeType) {
			case ChallengeType.TotalLane:
				labels.challengeStats.text = totalSteps + "/" + currentChallenge.TotalLane;
				panels.challenge.GetComponentInChildren<Slider>().value = (float)totalSteps / currentChallenge.TotalLane;
				break;
				
			case ChallengeType.SafeLane:
				labels.challengeStats.text = safeSteps + "/" + currentChallenge.SafeLane;
				panels.challenge.GetComponentInChildren<Slider>().value = (float)safeSteps / currentChallenge.SafeLane;
				break;
				
			case ChallengeType.CarLane:
				labels.challengeStats.text = carSteps + "/" + currentChallenge.CarLane;
				panels.challenge.GetComponentInChildren<Slider>().value = (float)carSteps / currentChallenge.CarLane;
				break;
				
			case ChallengeType.CollectedCoins:
				labels.challengeStats.text = collectedCoins + "/" + currentChallenge.CollectedCoins;
				panels.challenge.GetComponentInChildren<Slider>().value = (float)collectedCoins / currentChallenge.CollectedCoins;
				break;

			case ChallengeType.KilledZombies:
				Debug.Log (currentChallenge.ZombieType);
				labels.challengeStats.text = _killedZombies[currentChallenge.ZombieType] + "/" + currentChallenge.KilledZombies;
				panels.challenge.GetComponentInChildren<Slider>().value = (float)_killedZombies[currentChallenge.ZombieType] / currentChallenge.KilledZombies;
				break;

			case ChallengeType.PosLane:
				labels.challengeStats.text = posSteps + "/" + currentChallenge.PosLane;
				panels.challenge.GetComponentInChildren<Slider>().value = (float)posSteps / currentChallenge.PosLane;
				break;
			}
		}
	}

	/// <summary>
	/// Same as GetChallengeStats but for the game-over panel. It also shows the next-challenge
	/// button only when the current challenge is reached.
	/// </summary>
	private void GetChallengeStats2()
	{
		if(currentChallenge == null) {
			Debug.LogWarning("No available challenge");
			return;
		}
		
		buttons.nextChallenge.gameObject.SetActive(false);
		
		if(currentChallenge.Reached) {
			labels.challengeStats2.text = "COMPLETED";
			panels.challenge2.GetComponentInChildren<Slider>().value = 1f;

			buttons.nextChallenge.gameObject.SetActive(true);
		} else {
			switch(currentChallenge.ChallengeType) {
			case ChallengeType.TotalLane:
				labels.challengeStats2.text = totalSteps + "/" + currentChallenge.TotalLane;
				panels.challenge2.GetComponentInChildren<Slider>().value = (float)totalSteps / currentChallenge.TotalLane;
				break;
				
			case ChallengeType.SafeLane:
				labels.challengeStats2.text = safeSteps + "/" + currentChallenge.SafeLane;
				panels.challenge2.GetComponentInChildren<Slider>().value = (float)safeSteps / currentChallenge.SafeLane;
				break;
				
			case ChallengeType.CarLane:
				labels.challengeStats2.text = carSteps + "/" + currentChallenge.CarLane;
				panels.challenge2.GetComponentInChildren<Slider>().value = (float)carSteps / currentChallenge.CarLane;
				break;
				
			case ChallengeType.CollectedCoins:
				labels.challengeStats2.text = collectedCoins + "/" + currentChallenge.CollectedCoins;
				panels.challenge2.GetComponentInChildren<Slider>().value = (float)collectedCoins / currentChallenge.CollectedCoins;
				break;
				
			case ChallengeType.KilledZombies:
				labels.challengeStats2.text = _killedZombies[currentChallenge.ZombieType] + "/" + currentChallenge.KilledZombies;
				panels.challenge2.GetComponentInChildren<Slider>().value = (float)_killedZombies[currentChallenge.ZombieType] / currentChallenge.KilledZombies;
				break;
				
			case ChallengeType.PosLane:
				labels.challengeStats2.text = posSteps + "/" + currentChallenge.PosLane;
				panels.challenge2.GetComponentInChildren<Slider>().value = (float)posSteps / currentChallenge.PosLane;
				break;
			}
		}
	}

    /// <summary>
    /// Any mouse press or touch sets this, and the count-up loops in GameOver skip to their final
    /// value; each loop clears it before starting.
    /// </summary>
    bool stopWhile = false;
	bool adShowing = false;
	/// <summary>
	/// Game time that advances only while unpaused; ShowHelp uses it instead of WaitForSeconds so
	/// its steps halt during a pause.
	/// </summary>
	float timer;
	
	/// <summary>
	/// Runs after every Update, so positions moved this frame are final when the camera follows and
	/// lanes are streamed.
	/// </summary>
	private void LateUpdate()
	{
		FPSCounter();
		// Caps the display values each frame, even after game over.
		GameManager.Data.Heart = Mathf.Min(GameManager.Data.Heart, 9999);
		GameManager.Data.Coins = Mathf.Min(GameManager.Data.Coins, 999999);

		// Checked before the isGameOver return so taps still skip the game-over count-ups.
		if (Input.GetMouseButtonDown(0)) {
			stopWhile = true;
		}
		
		if(isGameOver) return;

		if(!adReady && Advertisement.IsReady())
			adReady = true;
			
		if(Input.GetKeyDown(KeyCode.Escape)) {
			if (!GameManager.Data.IsPaused)
				Pause();
			else
				Unpause();
		}
		
		// Counts down every frame, paused or not.
		GameManager.Data.LastClaxon -= Time.deltaTime;
		
		if(!GameManager.Data.IsPaused) {
			timer += Time.deltaTime;
		}
		
		// MaxDistance above 0 keeps a first run from showing a record, and newRecordShowed limits
		// it to once per session.
		if(!newRecordShowed && GameManager.Data.MaxDistance > 0 && totalSteps > GameManager.Data.MaxDistance) {
			StartCoroutine(ShowNewRecordPanel());
		}
				
		// Only x follows the player; y and z of moveLimits are set to zero.
		if (playerObject && moveLimits) {
			Vector3 moveLimitPosition = new Vector3();
			moveLimitPosition.x = playerObject.position.x;
			moveLimits.position = moveLimitPosition;
		}
		
		// Check postition and destory if needed
		if (nextLanePosition - cameraObject.position.x < precreateLanes) {
			// Example: camera x 10 and next lane at 29 gives 19 < 20, so one lane is built and the
			// oldest dropped. At most one lane per frame.
			CreateLane (1);
			DestroyFirstLane();
		}

		// The camera follows only while it has not passed totalSteps. Each frame it lerps 3 ×
		// deltaTime of the way to the player.
		if (cameraObject) {
			if((totalSteps - cameraObject.position.x) >= 0f) {
				float lerpX = cameraObject.position.x;				
				float lerpZ = 0;
				
				if(playerObject) {
					// x follows only after a forward step has set camMove; z always follows, and y
					// is held at 0.
					if(camMove)
						lerpX = Mathf.Lerp(cameraObject.position.x, playerObject.position.x, Time.deltaTime*3f);
					
					lerpZ = Mathf.Lerp(cameraObject.position.z, playerObject.position.z, Time.deltaTime*3f);
					
					cameraObject.position = new Vector3(lerpX, 0, lerpZ);
				}
				lastCamPos = cameraObject.position.x;
			}
		}
		
		CheckChallengeStatus();
		
		CheckFPS();

		//LEVEL
		if(totalSteps < 20) {
			// Step ranges: 0–19 level 0, 20–49 level 1, 50–99 level 2, 100–199 level 3, 200 and up
			// level 4. Lanes already built keep the rules that were in force when they spawned.
			currentLevel = 0;
		} else if(totalSteps < 50) {
			currentLevel = 1;
		} else if(totalSteps < 100) {
			currentLevel = 2;
		} else if(totalSteps < 200) {
			currentLevel = 3;
		} else {
			currentLevel = 4;
		}
	}
	
	/// <summary>
	/// Any level outside 0–4 uses the level 0 rules.
	/// </summary>
	private int GetLane(int level) 
	{
		switch(level) {
		case 0:
			return GetLevel0();
		case 1:
			return GetLevel1();
		case 2:
			return GetLevel2();
		case 3:
			return GetLevel3();
		case 4:
			return GetLevel4();
		default :
			return GetLevel0();
		}
	}

	/// <summary>
	/// Redraws while the drawn name is contained in the previous lane's name, so the same lane
	/// never comes twice in a row. The result may be any lane type, and at least one lane must have
	/// a different name.
	/// </summary>
	private int GetRandomUniqueSafeLane()
	{
		var temp = Mathf.FloorToInt(UnityEngine.Random.Range(0, lanesList.Count));
		while(lastLaneName.Contains(lanesList[temp].laneObject.name)) {
			temp = Mathf.FloorToInt(UnityEngine.Random.Range(0, lanesList.Count));
		}
		return temp;
	}

	/// <summary>
	/// Rejection sampling, so safe lanes keep their relative weights; lanesList needs at least one
	/// LaneSafe entry.
	/// </summary>
	private int GetSafeLane()
	{
		var temp = Mathf.FloorToInt(UnityEngine.Random.Range(0, lanesList.Count));
		while(!lanesList[temp].laneObject.name.Contains("LaneSafe")) {
			temp = Mathf.FloorToInt(UnityEngine.Random.Range(0, lanesList.Count));
		}
		return temp;
	}

	/// <summary>
	/// Rules apply in order, and later ones override earlier ones. Lanes behind x 0, or spawned
	/// before challenge 0 is reached, are always safe, and so are lanes below x 2.
	/// </summary>
	private int GetBasicRules()
	{
		var temp = Mathf.FloorToInt(UnityEngine.Random.Range(0, lanesList.Count));

		if(nextLanePosition < 0 || !GameManager.Data.Challenges[0].Reached) {
			while(!lanesList[temp].laneObject.name.Contains("LaneSafe")) {
				temp = Mathf.FloorToInt(UnityEngine.Random.Range(0, lanesList.Count));
			}
		} else if(nextLanePosition < 2) {
			while(!lanesList[temp].laneObject.name.Contains("LaneSafe")) {
				temp = Mathf.FloorToInt(UnityEngine.Random.Range(0, lanesList.Count));
			}
		} else if(lanesList[temp].laneObject.name.Contains("LaneSafe")) {
			// Beyond x 2, a drawn safe lane is redrawn as any lane that differs from the previous
			// one.
			temp = GetRandomUniqueSafeLane();
		}
		// A LanePos lane is always followed by a safe lane, and a LanePos lane right after a car
		// lane is replaced by a safe one.
		if(lastLaneName.Contains("LanePos")) {
			temp = GetSafeLane();
		}
		if(lanesList[temp].laneObject.name.Contains("LanePos") && lastLaneName.Contains("LaneCar")) {
			temp = GetSafeLane();
		}
		return temp;
	}

	/// <summary>
	/// Each level method also sets the caps on coins, zombies and hearts that CreateLane checks.
	/// </summary>
	private int GetLevel0()
	{
		maxCoins = 3;
		maxZombies = 3;
		maxHearts = 0;

		var temp = GetBasicRules();
		// Level 0 never puts two car lanes in a row and never uses fast or truck car lanes.
		if(lastLaneName.Contains("LaneCar")) temp = GetSafeLane();
		if(lanesList[temp].laneObject.name.Contains("LaneCarFast") || 
		   lanesList[temp].laneObject.name.Contains("LaneCarTruck")) {
			   temp = GetSafeLane();
		   }
		// LanePos lanes appear only after challenge 1 is reached, and a LanePos3 is swapped for a
		// LanePos2.
		if(lanesList[temp].laneObject.name.Contains("LanePos")) {
			if(!GameManager.Data.Challenges[1].Reached) {
				temp = GetSafeLane();
			} else if(lanesList[temp].laneObject.name.Contains("LanePos3")){
				while(!lanesList[temp].laneObject.name.Contains("LanePos2")) {
					temp = Mathf.FloorToInt(UnityEngine.Random.Range(0, lanesList.Count));
				}
			}
		}
		return temp;
	}

	private int GetLevel1()
	{
		maxCoins = 4;
		maxZombies = 4;
		maxHearts = 1;
		
		var temp = GetBasicRules();
		// Level 1 drops only the fast car lanes; levels 2 to 4 allow every car lane.
		if(lanesList[temp].laneObject.name.Contains("LaneCarFast")) temp = GetSafeLane();
		if(lanesList[temp].laneObject.name.Contains("LanePos")) {
			if(lanesList[temp].laneObject.name.Contains("LanePos3")) {
				while(!lanesList[temp].laneObject.name.Contains("LanePos2")) {
					temp = Mathf.FloorToInt(UnityEngine.Random.Range(0, lanesList.Count));
				}
			}
		}
		return temp;
	}

	private int GetLevel2()
	{
		maxCoins = 5;
		maxZombies = 5;
		maxHearts = 1;
		
		var temp = GetBasicRules();
		if(lanesList[temp].laneObject.name.Contains("LanePos")) {
			if(lanesList[temp].laneObject.name.Contains("LanePos3")) {
				while(!lanesList[temp].laneObject.name.Contains("LanePos2")) {
					temp = Mathf.FloorToInt(UnityEngine.Random.Range(0, lanesList.Count));
				}
			}
		}
		return temp;
	}

	/// <summary>
	/// Levels 3 and 4 apply only the basic rules, so LanePos3 can appear.
	/// </summary>
	private int GetLevel3()
	{
		maxCoins = 6;
		maxZombies = 6;
		maxHearts = 1;
		
		return GetBasicRules();
	}

	private int GetLevel4()
	{
		maxCoins = 10;
		maxZombies = 10;
		maxHearts = 2;
		
		return GetBasicRules();
	}
	
	/// <summary>
	/// Spawned lanes, oldest first. Start fills it with 20, and each later spawn adds one before
	/// DestroyFirstLane removes one, so it stays at 20.
	/// </summary>
	List<Transform> tempLanes = new List<Transform>();
	/// <summary>
	/// One entry per forward step from x 0: 0 for safe, 1 for car and 2 for LanePos, repeated two
	/// or three times for LanePos2 or LanePos3. It is never trimmed, and AddStep indexes it by
	/// totalSteps.
	/// </summary>
	List<int> tempLanesType = new List<int>();

	int currentLevel;
	int maxCoins;
	int maxZombies;
	int maxHearts;

	/// <summary>
	/// Name of the most recently built lane; the lane-choosing rules compare the next draw against
	/// it.
	/// </summary>
	string lastLaneName = string.Empty;
	
	void CreateLane(int laneCount)
	{
		while (laneCount > 0) {
			laneCount--;

			// Uses currentLevel, so a level change affects only lanes built after it.
			int index = GetLane(currentLevel);
			lastLaneName = lanesList[index].laneObject.name;

			// The lane is spawned from the "Lanes" pool by prefab name, so a pooled prefab must
			// share the lane object's name.
			Transform laneObject = PoolManager.Pools["Lanes"].Spawn(lastLaneName, 
				new Vector3(nextLanePosition, 0, 0), Quaternion.identity).transform;
			tempLanes.Add(laneObject);

			// Only lanes at x 0 or beyond are recorded, so tempLanesType[0] is the first lane in
			// front of the start.
			if(nextLanePosition >= 0) {
				if(laneObject.name.Contains("LaneSafe")) {
					tempLanesType.Add(0);
				} else if(laneObject.name.Contains("LaneCar")) {
					tempLanesType.Add(1);
				} else if(laneObject.name.Contains("LanePos2")) {
					tempLanesType.Add(2);
					tempLanesType.Add(2);
				} else if(laneObject.name.Contains("LanePos3")) {
					tempLanesType.Add(2);
					tempLanesType.Add(2);
					tempLanesType.Add(2);
				}
			}
			
			
			// Random Coin/Obstacle/Zombie
			if(laneObject.name.Contains("LaneSafe")) {
				// Each placed item's z is added to this list, so later items on the same lane skip
				// that slot. The flower's slot is not added.
				List<int> obstaclePositions = laneObject.GetComponent<LaneProps>().obstaclesPosition;

				bool drop = false;
				// 50% chance for a flower, and none when the list is empty.
				if(UnityEngine.Random.value >= 0.5f) drop = true;
				if(flowerDrops.Count == 0) drop = false;
				if(drop) {
					GameObject _drop = flowerDrops[Mathf.FloorToInt(UnityEngine.Random.Range(0, flowerDrops.Count)) ];
					_drop = PoolManager.Pools["Extras"].Spawn(_drop.name, Vector3.zero, Quaternion.identity);
					
					Vector3 objectPosition = laneObject.position;
					// Redraws until a slot free of obstacles is found, so at least one slot in the
					// range must be free.
					int z = Mathf.RoundToInt(UnityEngine.Random.Range(-objectDropOffset, objectDropOffset));
					
					while(obstaclePositions.Contains(z)) {
						z = Mathf.RoundToInt(UnityEngine.Random.Range(-objectDropOffset, objectDropOffset));
					}
					
					objectPosition.z += z;
					_drop.transform.position = objectPosition;
					_drop.transform.Rotate (Vector3.up * UnityEngine.Random.value * 180f);
				}

				// tempLanes.Count below 10 means the first nine lanes of a session carry no items.
				// Items also wait until challenge 0 is reached.
				if(tempLanes.Count >= 10 && UnityEngine.Random.value >= coinsFreq && GameManager.Data.Challenges[0].Reached) {
					// The cap counts every active object tagged Kopek in the scene, not just those
					// on this lane.
					if(maxCoins > GameObject.FindGameObjectsWithTag("Kopek").Length) {
						Transform objectDrop = objectDropList[Mathf.FloorToInt(UnityEngine.Random.Range(0, objectDropList.Count))];
		
						Vector3 objectPosition = laneObject.position;
		
						objectDrop = PoolManager.Pools["Extras"].Spawn(objectDrop.name , Vector3.zero, Quaternion.identity).transform;
						
						int i = Mathf.RoundToInt(UnityEngine.Random.Range(-objectDropOffset, objectDropOffset));
						while(obstaclePositions.Contains(i)) {
							i = Mathf.RoundToInt(UnityEngine.Random.Range(-objectDropOffset, objectDropOffset));
						}

						objectPosition.z += i;
						objectDrop.position = objectPosition;
						obstaclePositions.Add(i);
					}
				}

				// Zombies use the lane's own itemChance as a probability, rather than a threshold
				// like coins and hearts.
				if(tempLanes.Count >= 10 && UnityEngine.Random.value < lanesList[index].itemChance && GameManager.Data.Challenges[0].Reached) {
					if(maxZombies > GameObject.FindGameObjectsWithTag("Enemy").Length) {
						Transform _zombieDrop = ObtainZombie();
					
						Vector3 zombiePosition = laneObject.position;
						_zombieDrop = PoolManager.Pools["Enemies"].Spawn(_zombieDrop.name, Vector3.zero, Quaternion.identity).transform;
					
						int i = Mathf.RoundToInt(UnityEngine.Random.Range(-objectDropOffset, objectDropOffset));
						while(obstaclePositions.Contains(i)) {
							i = Mathf.RoundToInt(UnityEngine.Random.Range(-objectDropOffset, objectDropOffset));
						}

						zombiePosition.z += i;
						_zombieDrop.position = zombiePosition;
						obstaclePositions.Add(i);
					}
				}

				// Hearts are capped by maxHearts, which is 0 on level 0, so none spawn there.
				if(tempLanes.Count >= 10 && UnityEngine.Random.value >= heartFreq && GameManager.Data.Challenges[0].Reached) {
					if(maxHearts > GameObject.FindGameObjectsWithTag("Heart").Length) {
						Vector3 heartPosition = laneObject.position;
					
						Transform _heartDrop = PoolManager.Pools["Extras"].Spawn(heartDrops.name , Vector3.zero, Quaternion.identity).transform;
						
						int i = Mathf.RoundToInt(UnityEngine.Random.Range(-objectDropOffset, objectDropOffset));
						while(obstaclePositions.Contains(i)) {
							i = Mathf.RoundToInt(UnityEngine.Random.Range(-objectDropOffset, objectDropOffset));
						}

						heartPosition.z += i;
						_heartDrop.position = heartPosition;
						obstaclePositions.Add(i);
					}
				}
			}
			// Advanced for every lane, including ones behind the start.
			nextLanePosition += lanesList[index].laneWidth;
		}
	}

	Transform ObtainZombie()
	{
		// The zombieType drawn from a random zombieDrops entry is used both as the index into
		// GameManager.Data.Zombies and, in the return, as the index back into zombieDrops. So
		// zombieDrops must be ordered by ZombieType value. The loop redraws until the type's
		// RequiredDistance is at most totalSteps, so at least one type must need no distance or
		// this hangs.
		int z = (int)zombieDrops[Mathf.FloorToInt(UnityEngine.Random.Range(0, zombieDrops.Count))].zombieType;
		
		while(totalSteps < GameManager.Data.Zombies[z].RequiredDistance) {
			z = (int)zombieDrops[Mathf.FloorToInt(UnityEngine.Random.Range(0, zombieDrops.Count))].zombieType;
		}
		
		return zombieDrops[z].droppedObject;
	}

	/// <summary>
	/// Only one lane goes per call once more than 15 are held; the pooled spawns are removed with
	/// Destroy.
	/// </summary>
	void DestroyFirstLane()
	{
		if (tempLanes.Count > 15) {
			Destroy (tempLanes[0].gameObject);
			tempLanes.RemoveAt(0);
		}
	}
	
	/// <summary>
	/// Classifies the lane whose rounded x equals the player's x plus 2, using the same 0/1/2
	/// codes. It returns 0 when there is no match.
	/// </summary>
	int GetNextLaneType()
	{
		if(tempLanes.Count > 0) { 
		  	foreach(Transform laneObject in tempLanes) {
				if(Mathf.RoundToInt(laneObject.position.x) == Mathf.RoundToInt(playerObject.position.x + 2)) {
					if(laneObject.name.Contains("LaneSafe")) {
						return 0;
					} else if (laneObject.name.Contains("LaneCar")) {
						return 1;
					} else if (laneObject.name.Contains("LanePos")) {
						return 2;
					}
				}
			}
		}
		return 0;
	}
	
	/// <summary>
	/// stepType uses the tempLanesType codes. tempLanesType must already hold an entry at
	/// totalSteps + 1.
	/// </summary>
	private void AddStep(int stepType)
	{
		moveForward = true;
		switch (stepType) {
		case 0:
			safeSteps++;
			break;
		case 1:
			carSteps++;
			break;
		case 2:
			posSteps++;
			break;
		}
		
		// The ambient loop follows the current and next lane: traffic if either is a car lane,
		// otherwise subway if either is LanePos, otherwise birds.
		if(tempLanesType[totalSteps] == 1 || tempLanesType[totalSteps + 1] == 1) {
			AudioManager.PlayLoop("Traffic");		
		} else if(tempLanesType[totalSteps] == 2 || tempLanesType[totalSteps + 1] == 2) {
			AudioManager.PlayLoop("Subway");
		} else {
			AudioManager.PlayLoop("Birds");
		}
		
		totalSteps++;
		labels.steps.text = totalSteps.ToString();
		camMove = true;
	}

	/// <summary>
	/// Set by AddStep and _RebornPlayer and cleared by NoMove; while false the camera's x stays
	/// put.
	/// </summary>
	bool camMove = false;
	private void NoMove()
	{
		camMove = false;
	}
	
	/// <summary>
	/// The Any slot is overwritten with the run total, while the typed slot just increments.
	/// </summary>
	private void ZombieKilled(ZombieType zombieType)
	{
		killedZombies++;
		_killedZombies[ZombieType.Any] = killedZombies;
		_killedZombies[zombieType]++;
		
		labels.zombies.text = killedZombies + string.Empty;
		iTween.ScaleFrom(icons.zombies.gameObject, new Vector3(1.2f, 1.2f, 1f), 1f);
		
		// The reward looks up GameManager.Data.Zombies by the enum's integer value.
		totalReward += GameManager.Data.Zombies[(int)zombieType].Reward;
	}
	
	private void ChangeScore(float changeValue)
	{
		// A negative value takes coins away and is not counted; a positive one counts as one
		// pickup whatever its size, so a +5 coin adds 1 to collectedCoins.
		GameManager.Data.Coins += (int)changeValue;
		labels.coins.text = GameManager.Data.Coins + string.Empty;
		iTween.ScaleFrom(icons.coins.gameObject, new Vector3(1.2f, 1.2f, 1f), 1f);
		
		if(changeValue > 0)
			collectedCoins++;
	}

	private void AddVida(float changeValue)
	{
		GameManager.Data.Heart += (int)changeValue;
		labels.heart.text = GameManager.Data.Heart + string.Empty;
		iTween.ScaleFrom(icons.heart.gameObject, new Vector3(1.2f, 1.2f, 1f), 1f);
	}
	
	/// <summary>
	/// Refreshes the pause panel's challenge progress and hides any help hints showing.
	/// </summary>
	private void Pause()
	{
		AudioManager.Play2D("Click");
		
		GameManager.Data.IsPaused = true;
		panels.hud.SetActive(false);

		panels.pause.SetActive(true);
		panels.pause.GetComponentInChildren<Animator>().SetTrigger("PanelShowUp");

		GetChallengeStats();

		HideHelp();
	}
	
	/// <summary>
	/// Each help sequence plays once ever, because its saved flag is set when it starts. D-pad
	/// control has no help.
	/// </summary>
	public void Unpause()
	{
		StartCoroutine(_Unpause());
		
		if(GameManager.Data.ControlSwipeTap && GameManager.Data.ShowHelpSwipe == false) {
			StartCoroutine("ShowHelp");
		} else if(GameManager.Data.ControlDPad == false && GameManager.Data.ControlSwipeTap == false && GameManager.Data.ShowHelpTap == false) {
			StartCoroutine("ShowHelpTap");
		}
	}
	
	/// <summary>
	/// The 0.5 s wait lets the hide animation play. IsPaused stays true until it ends, so Escape
	/// pressed in that window calls Unpause again.
	/// </summary>
	private IEnumerator _Unpause()
	{
		AudioManager.Play2D("Click");
		
		panels.pause.GetComponentInChildren<Animator>().SetTrigger("PanelHideIn");
		
		yield return new WaitForSeconds(0.5f);
		
		GameManager.Data.IsPaused = false;
		panels.pause.SetActive(false);
		panels.hud.SetActive(true);
	}

	private void HideHelp()
	{
		panels.tap.SetActive(false);
		panels.rightSlide.SetActive(false);
		panels.leftSlide.SetActive(false);
		panels.upSlide.SetActive(false);
		panels.downSlide.SetActive(false);
		
		panels.tapUp.SetActive(false);
		panels.tapDown.SetActive(false);
		panels.tapLeft.SetActive(false);
		panels.tapRight.SetActive(false);
	}

	/// <summary>
	/// Each wait spins on timer and then zeroes it, so every step measures unpaused time. It shows
	/// the tap hint, waits for the first forward step, then shows right, left, up and down slides
	/// for 3 s each with 1 s gaps.
	/// </summary>
	IEnumerator ShowHelp()
	{
		GameManager.Data.ShowHelpSwipe = true;

        while (timer <= 0.5f) yield return null;
        timer = 0f;
		panels.tap.SetActive(true);

		while(!moveForward) yield return null;
        while (timer <= 3f) yield return null;
        timer = 0f;

			panels.tap.SetActive(false);
            while (timer <= 1f) yield return null;
            timer = 0f;

			panels.rightSlide.SetActive(true);
            while (timer <= 3f) yield return null;
            timer = 0f;
			panels.rightSlide.SetActive(false);
            while (timer <= 1f) yield return null;
            timer = 0f;

			panels.leftSlide.SetActive(true);
            while (timer <= 3f) yield return null;
            timer = 0f;
			panels.leftSlide.SetActive(false);
            while (timer <= 1f) yield return null;
            timer = 0f;

			panels.upSlide.SetActive(true);
            while (timer <= 3f) yield return null;
            timer = 0f;
			panels.upSlide.SetActive(false);
            while (timer <= 1f) yield return null;
            timer = 0f;

			panels.downSlide.SetActive(true);
            while (timer <= 3f) yield return null;
            timer = 0f;
			panels.downSlide.SetActive(false);
	}

	/// <summary>
	/// WaitForSeconds keeps counting while paused, so each hint then holds until play resumes; the
	/// last hint does not wait for an unpause.
	/// </summary>
	IEnumerator ShowHelpTap()
	{
		GameManager.Data.ShowHelpTap = true;
		
		panels.tapUp.SetActive(true);
		yield return new WaitForSeconds(2f);
		while(GameManager.Data.IsPaused) yield return null;
		panels.tapUp.SetActive(false);
		
		panels.tapLeft.SetActive(true);
		yield return new WaitForSeconds(2f);
		while(GameManager.Data.IsPaused) yield return null;
		panels.tapLeft.SetActive(false);
		
		panels.tapRight.SetActive(true);
		yield return new WaitForSeconds(2f);
		while(GameManager.Data.IsPaused) yield return null;
		panels.tapRight.SetActive(false);
		
		panels.tapDown.SetActive(true);
		yield return new WaitForSeconds(2f);
		panels.tapDown.SetActive(false);
	}
	
	/// <summary>
	/// Stops GameOver by name, which only works when it was started by that name. Paying in hearts
	/// revives at once; otherwise the default ad placement is shown and any ad result revives.
	/// </summary>
	public void RebornPlayer(bool withHearts) 
	{
		StopCoroutine("GameOver");
		isGameOver = false;
		
		panels.reborn.SetActive(false);
		
		if(withHearts) {
			if(rebornHearts > GameManager.Data.Heart) return;

			GameManager.Data.Heart -= rebornHearts;
			if(PlayGameServices.isSignedIn()) {
				PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID", true);
			}

			labels.heart.text = GameManager.Data.Heart + string.Empty;
			_RebornPlayer();
		} else {
			adShowing = true;

			GameManager.Data.IsPaused = true;
			// Pausing during the ad freezes play; the callback clears the pause and revives
			// whatever the result.
			var options = new ShowOptions {
				resultCallback  = result => {
					adShowing = false;
					GameManager.Data.IsPaused = false;
					_RebornPlayer();
				}
			};
			Advertisement.Show(null, options);
		}
	}

	/// <summary>
	/// Where the player died; GameOver stores it and _RebornPlayer revives from it.
	/// </summary>
	Vector3 lastPlayerPosition;

	/// <summary>
	/// tempLanes runs oldest first, so the revive spot is the nearest safe lane past the death x.
	/// </summary>
	private void _RebornPlayer()
	{
		buttons.pause.gameObject.SetActive(true);
		panels.steps.SetActive(true);
		if(GameManager.Data.ControlDPad) dpadManager.SetActive(true);
		
		foreach(Transform laneObject in tempLanes) {
			if(laneObject.position.x > lastPlayerPosition.x && 
			   laneObject.name.Contains("LaneSafe")) {
				   
				// Skipped lanes count as steps: dying at x 12 with the next safe lane at 14 adds
				// 2.
				totalSteps += Mathf.RoundToInt(laneObject.position.x - lastPlayerPosition.x);
				camMove = true;
				List<int> obstaclePositions = laneObject.GetComponent<LaneProps>().obstaclesPosition;
				
				// Keeps the death z unless an obstacle occupies it, then redraws a random free
				// slot.
				int z = Mathf.RoundToInt(lastPlayerPosition.z);
				while(obstaclePositions.Contains(z)) {
					z = Mathf.RoundToInt(UnityEngine.Random.Range(-objectDropOffset, objectDropOffset));
				}	

				AudioManager.Play2D("Reborn");
				playerObject = Instantiate(players[(int)GameManager.Data.NinoType], new Vector3(laneObject.position.x, 0, z), Quaternion.identity);
				// IsDead clears 0.1 s later, which gives a short grace period after the revive.
				Invoke("SetNotDead", 0.1f);
				GameManager.Data.PlayerObject = playerObject;
				adReady = false;
				break;
			}
		}
		
		// Destroy Zombie's in front
		var allEnemies = GameObject.FindGameObjectsWithTag("Enemy");
		// Enemies at or behind one unit past the new player die; the rest are told to target the
		// new player.
		for(int i =0; i < allEnemies.Length; i++) {
			if(allEnemies[i].transform.position.x <= (playerObject.transform.position.x+1)) {
				allEnemies[i].SendMessage("Die", new Vector2(0,1.5f), SendMessageOptions.DontRequireReceiver);
			} else {
				allEnemies[i].SendMessage("SetTarget", playerObject, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	private void SetNotDead()
	{
		GameManager.Data.IsDead = false;
	}

	bool isAdShown;

	/// <summary>
	/// Called every 0.2 s by InvokeRepeating; after the first display, isAdShown makes every later
	/// call return at once.
	/// </summary>
	private void ShowInterstitial() {
		if(isAdShown) return;
		if(!AdMobAndroid.isInterstitialReady()) return;
		isAdShown=true;
		AdMobAndroid.displayInterstitial();
	}

	private void ShowChartboost() {
		if(isAdShown) return;
		if(!Chartboost.hasInterstitial(CBLocation.ItemStore)) return;
		isAdShown = true;
		Chartboost.showInterstitial(CBLocation.ItemStore);
	}

	/// <summary>
	/// Started and stopped by name. It shows the revive panel with a countdown and, if no revive
	/// happens, the game-over screen, rewards and save.
	/// </summary>
	IEnumerator GameOver(Vector3 _lastPlayerPosition)
	{
		isGameOver = true;
		panels.help.SetActive(false);

		yield return new WaitForSeconds(0.5f);
		AudioManager.Play2D("RebornPanel");


		// _RebornPlayer reads this stored death position.
		lastPlayerPosition = _lastPlayerPosition;
		panels.reborn.SetActive(true);
		
		buttons.pause.gameObject.SetActive(false);
		panels.steps.SetActive(false);
		dpadManager.SetActive(false);
		
		Slider slider = panels.reborn.GetComponentInChildren<Slider>();
		slider.value = 1f;
		
		// On the first death 0 doubles to 0 and the floor raises it to 1.
		rebornHearts *= 2;
		rebornHearts = Mathf.Max(rebornHearts, 1);
		
		// The slider drains from 1 at this rate per second: 0.5 gives 2 s to decide, 2 gives 0.5
		// s.
		float sliderSpeed = 0.5f;

		panels.rebornButtonsAds.SetActive(false);
		panels.rebornButton.SetActive(false);
		panels.rebornAds.SetActive(false);

		// If hearts cover the cost, the first death or a 10% roll offers hearts plus ad (when an
		// ad is ready); otherwise hearts only. If hearts fall short, the ad panel shows only under
		// the same roll with an ad ready; otherwise there is no option and a fast countdown.
		if(rebornHearts <= GameManager.Data.Heart) {
			if(rebornHearts == 1 || UnityEngine.Random.value < 0.1f) {
				if(adReady) {
					panels.rebornButtonsAds.SetActive(true);
				} else {
					panels.rebornButton.SetActive(true);
				}
			} else {
				panels.rebornButton.SetActive(true);
			}
		} else {
			if(rebornHearts == 1 || UnityEngine.Random.value < 0.1f) {
				if(adReady) {
					panels.rebornAds.SetActive(true);
				} else {
					sliderSpeed = 2f;
				}
			} else {
				sliderSpeed = 2f;
			}
		}
		labels.heartReborn.text = "x" + rebornHearts; 
		
		while(slider.value > 0) {
			slider.value -= Time.deltaTime * sliderSpeed;
			yield return null;
		}
		
		yield return new WaitForSeconds(1.5f);	

		// ADS
		if(!GameManager.Data.AdsFree && GameManager.Data.Challenges[3].Reached && UnityEngine.Random.value >= 0f) {
			// Needs no ads-free purchase and challenge index 3 reached; a coin flip picks one of
			// the two interstitial networks.
			if(UnityEngine.Random.value >= 0.5f) {
				ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.ItemStore);
				InvokeRepeating("ShowChartboost", 0f, 0.2f);
			} else {
				AdMobAndroid.requestInterstitial("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
				InvokeRepeating("ShowInterstitial", 0f, 0.2f);
			}
		}
		// ADS

		AudioManager.Play2D("GameOver");
		
		panels.reborn.SetActive(false);
		panels.gameOver.SetActive(true);
		
		labels.totalSteps.text = totalSteps + string.Empty;
		
		// A first run records its distance without showing a high-score line.
		if(GameManager.Data.MaxDistance == 0) {
			labels.highScore.text = string.Empty;
			labels.highScore.gameObject.SetActive (false);
			GameManager.Data.MaxDistance = totalSteps;
		} else {
			if(totalSteps > GameManager.Data.MaxDistance) {
				labels.highScore.text = I2.Loc.ScriptLocalization.Get("MaxDist") + " " + totalSteps;
				GameManager.Data.MaxDistance = totalSteps;
			} else {
				labels.highScore.text = I2.Loc.ScriptLocalization.Get("MaxDist") + " " + GameManager.Data.MaxDistance;
			}
		}

		GetChallengeStats2();
		
		// The reward is added to GameManager.Data first, and the label then counts up one per
		// frame. A 50-coin reward takes 50 frames unless a tap skips ahead.
		if(currentChallenge != null && currentChallenge.Reached) { //CHALLENGE COMPLETE
			yield return new WaitForSeconds(1f);
			
			labels.bonusCoinsChallenge.text = currentChallenge.Reward + string.Empty;
			panels.challengeCoins.SetActive(true);
			yield return new WaitForSeconds(1f);
			AudioManager.Play2D("Kopek");		

			iTween.ScaleFrom(icons.coins.gameObject, new Vector3(1.2f, 1.2f, 1f), 1f);
			
			// The count starts from the balance before the reward.
			int initCoins = GameManager.Data.Coins;
            stopWhile = false;
            GameManager.Data.Coins += currentChallenge.Reward;
            while (initCoins < GameManager.Data.Coins && !stopWhile) {
				initCoins++;
				labels.coins.text = initCoins + string.Empty;
				yield return null;
			}

			labels.coins.text = GameManager.Data.Coins + string.Empty;
		}
		
		yield return new WaitForSeconds(1f); // Delay for zombies appear
		
		if(killedZombies > 0) {
			
			// Total killed zombies
			if(killedZombies > GameManager.Data.MaxKilledZombies) {
				// Updates the best kill count before the animated display.
				GameManager.Data.MaxKilledZombies = killedZombies;
			}
			
			//LABELS
			stopWhile = false;
			int initDeadZombies = 0;
			while(initDeadZombies < killedZombies && !stopWhile) {
				initDeadZombies++;
				labels.killedZombies.text = initDeadZombies + string.Empty;
				yield return null;
			}
			labels.killedZombies.text = killedZombies + string.Empty;
			yield return new WaitForSeconds(0.5f);

			// Multiply coins
			if(GameManager.Data.X2Coins) {
				// The doubling happens once, here, just before the payout.
				totalReward *= 2;
			}
			labels.bonusCoins.text = totalReward + string.Empty;
			
			panels.killedZombies.SetActive(true);
			yield return new WaitForSeconds(1f);
			AudioManager.Play2D("Kopek");		
			
			iTween.ScaleFrom(icons.coins.gameObject, new Vector3(1.2f, 1.2f, 1f), 1f);

			stopWhile = false;
			
			int initCoins = GameManager.Data.Coins;
			// Added before the count-up, so skipping or leaving early cannot lose the reward.
			GameManager.Data.Coins += totalReward;
			while( initCoins < GameManager.Data.Coins && !stopWhile) {
				initCoins++;
				labels.coins.text = initCoins + string.Empty;
				yield return null;
			}
			
			labels.coins.text = GameManager.Data.Coins + string.Empty;
			yield return new WaitForSeconds(0.5f);
			
		}

		AudioManager.Play2D("TakeOff");		

		panels.buttons.SetActive(true);

		// The doubler offer appears only for players without X2Coins.
		if(!GameManager.Data.X2Coins) {
			yield return new WaitForSeconds(0.25f);
			buttons.doubler.gameObject.SetActive(true);
		}

		// Runs only when the sequence finishes; a revive stops the coroutine before this point.
		DataManager.Save();
	}

	/// <summary>
	/// Saves and reloads the current scene; the AudioManager object is left in place.
	/// </summary>
	private void Restart()
	{
		AudioManager.Play2D("Click");
		DataManager.Save();
		Application.LoadLevel(Application.loadedLevelName);		
	}
	
	/// <summary>
	/// The AudioManager is destroyed before loading the menu, unlike Restart.
	/// </summary>
	private void MainMenu(bool showIAP)
	{
		AudioManager.Play2D("Click");
		GameManager.Data.ShowIAP = showIAP;
		
		DataManager.Save();
		Destroy(GameObject.Find("AudioManager"));
		
		Application.LoadLevel(mainMenuLevelName);		
	}
	
	float updateInterval = 0.5f;
	
	/// <summary>
	/// Averages timeScale/deltaTime over the frames of each 0.5 s interval. Thirty frames of 1/60 s
	/// sum to 1800, which shows as 60.00.
	/// </summary>
	private void FPSCounter() 
	{
		if (!fpsText) {
			return;
		}
		// timeleft starts at 0, so the first frame already displays a value.
		timeleft -= Time.deltaTime;
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		// Interval ended - update GUI text and start new interval
		if( timeleft <= 0.0 ){
			// display two fractional digits (f2 format)
			fpsText.text = string.Empty + (accum / frames).ToString("f2");
	        timeleft = updateInterval;
			accum = 0f;
			frames = 0;
		}
	}
	
	
	/// <summary>
	/// These are reset after each display so every interval is averaged on its own.
	/// </summary>
	private float accum   = 0f; // FPS accumulated over the interval
	private int   frames  = 0; // Frames drawn over the interval
	private float timeleft = 0f; // Left time for current interval
}
