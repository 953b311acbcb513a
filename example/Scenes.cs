// The host's part: the scenes Intro -> MainMenu -> Game, built in code as the engine's scene files
// would hold them. Art and sound are blank placeholders named after their fields.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// These names must match the ones loaded later: Intro's nextScene and the menu's Load("Game").
	/// </summary>
	public static void Register()
	{
		Host.RegisterScene("Intro", Intro);
		Host.RegisterScene("MainMenu", MainMenu);
		Host.RegisterScene("Game", Game);
	}

	public static void Intro()
	{
		Intro intro = Obj("Intro").AddComponent<Intro>();
		// Matches the MainMenu registration above.
		intro.nextScene = "MainMenu";
		intro.background = Obj("Background").AddComponent<Image>();
	}

	public static void MainMenu()
	{
		GameSetup setup = Obj("GameSetup").AddComponent<GameSetup>();
		// Set before anything wakes: Load runs Awake only after the builder returns, so GameSetup
		// sees 100 coins and 3 hearts from its first call.
		setup.coins = 100;
		setup.heart = 3;

		// The one-shot template leaves the scene before its AudioSource is added, so it is never
		// woken, found or updated; the Audio pool spawns copies of it.
		GameObject oneShot = Host.MakePrefab(Obj("OneShot"));
		oneShot.AddComponent<AudioSource>();
		PoolManager.Pools["Audio"] = new SpawnPool(oneShot);
		AudioManager audio = Obj("AudioManager").AddComponent<AudioManager>();
		audio.oneShotPrefab = oneShot;
		// Each public field of AudioClipSet gets a blank one-second clip named after the field, so
		// show's played list prints these field names.
		foreach (FieldInfo f in typeof(AudioManager.AudioClipSet).GetFields())
			f.SetValue(audio.audios, new AudioClip { name = f.Name, length = 1f });

		LoadLevel links = Obj("Menu").AddComponent<LoadLevel>();
		GPServicesManager gps = Obj("GPServicesManager").AddComponent<GPServicesManager>();
		gps.leaderboard = UIButton("Leaderboard", null, null);
		gps.achievement = UIButton("Achievement", null, null);
		// More Apps opens a page through LoadLevel.LoadURL.
		gps.moreApps = UIButton("MoreApps", null, () => links.LoadURL("https://example.com/more-apps"));
		UIButton("Play", null, () => links.Load("Game"));
		UIButton("Reload", null, links.RestartLevel);
	}

	public static void Game()
	{
		// The GameController tag matches the targetTag the pickups' touch functions carry and lets
		// Commands find this object by tag.
		GameObject go = Obj("GameController", null, "GameController");
		GameController gc = go.AddComponent<GameController>();

		// Order follows NinoType: index 0 is Nino, 1 is Nina.
		gc.players = new[] { Player("Nino"), Player("Nina") };

		Transform rig = Obj("CameraOrbit", null, "CameraOrbit").transform;
		// The camera sits under the orbit object at offset (-3, 8, -4), and GameController is
		// handed the orbit, not the camera.
		Obj("MainCamera", rig, "MainCamera").transform.localPosition = new Vector3(-3f, 8f, -4f);
		gc.cameraObject = rig;
		gc.moveLimits = Obj("MoveLimits").transform;

		// Lanes: safe lanes with obstacle rows, car lanes with a car, wider LanePos lanes.
		gc.lanes = new List<Lane> {
			Lane(SafeLane("LaneSafe0", 3), 1, 1, 0.3f),
			Lane(SafeLane("LaneSafe1", -2), 3, 1, 0.3f),
			Lane(CarLane("LaneCar"), 3, 1, 0f),
			Lane(CarLane("LaneCarFast"), 1, 1, 0f),
			Lane(CarLane("LaneCarTruck"), 1, 1, 0f),
			Lane(Prefab("LanePos2"), 1, 2, 0f),
			Lane(Prefab("LanePos3"), 1, 3, 0f),
		};
		// The Lanes pool holds every lane prefab, so a Spawn by any of the names above finds its
		// prefab.
		PoolManager.Pools["Lanes"] = new SpawnPool(gc.lanes.ConvertAll(l => l.laneObject.gameObject).ToArray());

		// Drops: coins, hearts, flowers; each pickup spins and shows its amount.
		GameObject sparks = Prefab("Sparks");
		// Particles holds the sparks that each pickup names as its death effect.
		PoolManager.Pools["Particles"] = new SpawnPool(sparks);
		// The coin reaches GameController only through objectDrops.
		GameObject coin = Pickup("Coin", "Kopek", "ChangeScore", 5f, sparks);
		gc.heartDrops = Pickup("HeartDrop", "Heart", "AddVida", 1f, sparks);
		gc.objectDrops = new List<ObjectDrop> { new ObjectDrop { droppedObject = coin.transform } };
		gc.flowerDrops = new List<GameObject> { Prefab("Flower0"), Prefab("Flower1") };
		// Extras must hold every drop prefab, or a Spawn by that name logs an error and returns
		// null.
		PoolManager.Pools["Extras"] = new SpawnPool(coin, gc.heartDrops, gc.flowerDrops[0], gc.flowerDrops[1]);

		gc.zombieDrops = new List<ZombieDrop>();
		var zombies = new List<GameObject>();
		// Seven kinds, Generico to Policeman, each becoming a prefab such as ZombieGenerico tagged
		// Enemy; Any is left out.
		for (ZombieType t = ZombieType.Generico; t < ZombieType.Any; t++) {
			GameObject zombie = Prefab("Zombie" + t, "Enemy");
			zombie.AddComponent<BoxCollider>();
			zombies.Add(zombie);
			gc.zombieDrops.Add(new ZombieDrop { droppedObject = zombie.transform, zombieType = t });
		}
		PoolManager.Pools["Enemies"] = new SpawnPool(zombies.ToArray());

		// Interface: every panel, label, icon, button and sprite that GameController names.
		PanelObjects p = gc.panels;
		HudLabels l = gc.labels;
		IconObjects i = gc.icons;
		ButtonRefs b = gc.buttons;
		Transform canvas = Obj("Canvas").transform;

		p.hud = Panel("HudPanel", canvas);
		l.coins = Label("Coins", p.hud);
		l.heart = Label("Hearts", p.hud);
		l.zombies = Label("Zombies", p.hud);
		l.DoublerText = Label("Doubler", p.hud);
		l.score = Label("Score", p.hud);
		i.coins = Obj("CoinsIcon", p.hud.transform);
		i.heart = Obj("HeartIcon", p.hud.transform);
		i.zombies = Obj("ZombiesIcon", p.hud.transform);
		b.pause = UIButton("Pause", p.hud, null);
		p.steps = Panel("StepsPanel", canvas);
		l.steps = Label("Steps", p.steps);
		p.help = Panel("HelpPanel", canvas);
		// These help panels are active in the hierarchy only while HelpPanel is.
		p.tap = Panel("TapHelpPanel", p.help);
		p.rightSlide = Panel("RightSlideHelpPanel", p.help);
		p.leftSlide = Panel("LeftSlideHelpPanel", p.help);
		p.upSlide = Panel("UpSlideHelpPanel", p.help);
		p.downSlide = Panel("DownSlideHelpPanel", p.help);
		p.tapUp = Panel("TapUpHelpPanel", p.help);
		p.tapDown = Panel("TapDownHelpPanel", p.help);
		p.tapLeft = Panel("TapLeftHelpPanel", p.help);
		p.tapRight = Panel("TapRightHelpPanel", p.help);

		p.pause = Panel("PausePanel", canvas, true);
		UIButton("Resume", p.pause, gc.Unpause);
		b.restart2 = UIButton("Restart2", p.pause, null);
		b.home2 = UIButton("Home2", p.pause, null);
		b.sound = UIButton("Sound", p.pause, null);
		b.shadow = UIButton("Shadow", p.pause, null);
		b.controls = UIButton("Controls", p.pause, null);
		l.shadowSupport = Label("ShadowSupport", p.pause);
		l.shadowSupport.text = "Not supported";
		// The last argument adds a child named ChallengePanelSlider carrying a Slider.
		p.challenge = Panel("ChallengePanel", p.pause, false, true);
		l.challengeTitle = Label("ChallengeTitle", p.challenge);
		l.challengeDescription = Label("ChallengeDescription", p.challenge);
		l.challengeStats = Label("ChallengeStats", p.challenge);
		l.challengeCoins = Label("ChallengeCoins", p.challenge);
		i.challenge = Obj("ChallengeIcon", p.challenge.transform).AddComponent<Image>();

		p.reborn = Panel("RebornPanel", canvas, false, true);
		l.heartReborn = Label("HeartReborn", p.reborn);
		p.rebornButtonsAds = Panel("RebornButtonsAdsPanel", p.reborn);
		// ReviveHearts and ReviveAd each exist twice under different panels, but both copies of
		// each call RebornPlayer the same way (true for hearts, false for the ad), so whichever
		// one a click by name reaches, the result is the same.
		UIButton("ReviveHearts", p.rebornButtonsAds, () => gc.RebornPlayer(true));
		UIButton("ReviveAd", p.rebornButtonsAds, () => gc.RebornPlayer(false));
		p.rebornButton = Panel("RebornButtonPanel", p.reborn);
		UIButton("ReviveHearts", p.rebornButton, () => gc.RebornPlayer(true));
		p.rebornAds = Panel("RebornAdsPanel", p.reborn);
		UIButton("ReviveAd", p.rebornAds, () => gc.RebornPlayer(false));

		p.gameOver = Panel("GameOverPanel", canvas);
		l.totalSteps = Label("TotalSteps", p.gameOver);
		l.highScore = Label("HighScore", p.gameOver);
		p.challenge2 = Panel("Challenge2Panel", p.gameOver, false, true);
		l.challengeTitle2 = Label("ChallengeTitle2", p.challenge2);
		l.challengeDescription2 = Label("ChallengeDescription2", p.challenge2);
		l.challengeStats2 = Label("ChallengeStats2", p.challenge2);
		l.challengeCoins2 = Label("ChallengeCoins2", p.challenge2);
		i.challenge2 = Obj("ChallengeIcon2", p.challenge2.transform).AddComponent<Image>();
		b.nextChallenge = UIButton("NextChallenge", p.challenge2, null);
		p.challengeCoins = Panel("ChallengeCoinsPanel", p.gameOver);
		// Starts inactive, so it stays out of show's panel list until something activates it.
		p.challengeCoins.SetActive(false);
		l.bonusCoinsChallenge = Label("BonusCoinsChallenge", p.challengeCoins);
		p.killedZombies = Panel("KilledZombiesPanel", p.gameOver);
		p.killedZombies.SetActive(false);
		l.killedZombies = Label("KilledZombies", p.gameOver);
		l.bonusCoins = Label("BonusCoins", p.killedZombies);
		p.coins = Panel("CoinsPanel", p.gameOver);
		p.buttons = Panel("ButtonsPanel", p.gameOver);
		b.restart = UIButton("Restart", p.buttons, null);
		b.home = UIButton("Home", p.buttons, null);
		b.doubler = UIButton("DoublerButton", p.buttons, null);
		b.video = UIButton("Video", p.buttons, null);

		// Warning, new-record and low-memory panels each get an Animator.
		p.warning = Panel("WarningPanel", canvas, true);
		p.newRecord = Panel("NewRecordPanel", canvas, true);
		p.lowMemory = Panel("LowMemoryPanel", canvas, true);

		gc.swipeManager = Obj("SwipeManager");
		gc.tapManager = Obj("TapManager");
		gc.dpadManager = Obj("DPadManager");
		b.up = DPad("Up", gc.dpadManager);
		b.down = DPad("Down", gc.dpadManager);
		b.left = DPad("Left", gc.dpadManager);
		b.right = DPad("Right", gc.dpadManager);

		gc.sprites = new SpriteRefs { on = Art("on"), off = Art("off"), disable = Art("disable"), swipe = Art("swipe"), tap = Art("tap"), dpad = Art("dpad") };
		gc.challengeIcons = new List<Sprite>();
		// 25 icons, challenge0 to challenge24.
		for (int n = 0; n < 25; n++) gc.challengeIcons.Add(Art("challenge" + n));
		gc.light = Obj("Light").AddComponent<Light>();
		gc.fpsText = Label("Fps", canvas.gameObject);
	}

	/// <summary>
	/// With a null parent the object is a root: Load wakes roots after the builder returns and
	/// destroys them on the next load unless they are kept.
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, string tag = null)
	{
		var go = new GameObject(name);
		if (tag != null) go.tag = tag;
		go.transform.parent = parent;
		return go;
	}

	/// <summary>
	/// Takes the object out of the scene at once; children added later stay in it until a second
	/// MakePrefab, as SafeLane, CarLane and Pickup do.
	/// </summary>
	static GameObject Prefab(string name, string tag = null) { return Host.MakePrefab(Obj(name, null, tag)); }

	static Sprite Art(string name) { return new Sprite { name = name }; }

	static Transform Player(string name)
	{
		GameObject player = Prefab(name, "Player");
		// Layer 8 is the one the cars' view mask looks for.
		player.layer = 8;
		player.AddComponent<BoxCollider>().center = new Vector3(0f, 0.5f, 0f);
		return player.transform;
	}

	static Lane Lane(GameObject prefab, int chance, float width, float itemChance)
	{
		return new Lane { laneObject = prefab.transform, laneChance = chance, laneWidth = width, itemChance = itemChance };
	}

	// A safe lane with a row of obstacles at the given z, listed by its LaneProps.
	static GameObject SafeLane(string name, int obstacleZ)
	{
		GameObject lane = Prefab(name);
		lane.AddComponent<LaneProps>().obstaclesPosition = new List<int>();
		GameObject tree = Obj("Tree", lane.transform);
		// Obstacle row z: 3 for LaneSafe0, -2 for LaneSafe1.
		tree.transform.localPosition = new Vector3(0f, 0f, obstacleZ);
		tree.AddComponent<BoxCollider>();
		tree.AddComponent<BlockController>().touchFunctions = new[] { new TouchFunction() };
		// The Tree was made after Prefab took the lane out of the scene, so this call takes the
		// Tree out too.
		return Host.MakePrefab(lane);
	}

	// A car lane: a car with wheels and headlights that looks ahead for the player.
	static GameObject CarLane(string name)
	{
		GameObject lane = Prefab(name);
		GameObject car = Obj("Car", lane.transform);
		// The car starts 6 units back along z from the lane's origin.
		car.transform.localPosition = new Vector3(0f, 0f, -6f);
		car.AddComponent<BoxCollider>();
		CarController cc = car.AddComponent<CarController>();
		cc.wheels = new[] { Obj("WheelFront", car.transform).transform, Obj("WheelBack", car.transform).transform };
		cc.headLigths = Obj("HeadLights", car.transform);
		cc.headLigths.SetActive(false);
		// Only bit 8, value 256, matching the players' layer 8.
		cc.toViewMask = 1 << 8;
		cc.touchFunctions = new[] { new TouchFunction { functionName = "Squish" } };
		return Host.MakePrefab(lane);
	}

	// A pickup that spins and, when the player touches it, sends its amount to the GameController.
	static GameObject Pickup(string name, string tag, string function, float amount, GameObject effect)
	{
		GameObject drop = Prefab(name, tag);
		drop.AddComponent<BoxCollider>();
		BlockController block = drop.AddComponent<BlockController>();
		// Coin: ChangeScore with 5; heart drop: AddVida with 1, both aimed at the GameController
		// tag.
		block.touchFunctions = new[] { new TouchFunction { functionName = function, functionParameter = amount, targetTag = "GameController" } };
		block.isRotable = true;
		block.rotateObject = Obj(name + "Model", drop.transform).transform;
		block.deathEffect = effect.transform;
		GameObject text = Prefab(name + "Text");
		text.AddComponent<LookAt>();
		Label("Amount", text);
		// The Amount label was added after Prefab, so MakePrefab runs again to take it out of the
		// scene.
		block.textCanvas = Host.MakePrefab(text).transform;
		// Same again for the drop's model child.
		return Host.MakePrefab(drop);
	}

	static GameObject Panel(string name, GameObject parent, bool animated = false, bool slider = false)
	{
		return Panel(name, parent.transform, animated, slider);
	}

	static GameObject Panel(string name, Transform parent, bool animated = false, bool slider = false)
	{
		GameObject panel = Obj(name, parent);
		if (animated) panel.AddComponent<Animator>();
		if (slider) Obj(name + "Slider", panel.transform).AddComponent<Slider>();
		return panel;
	}

	static Text Label(string name, GameObject parent) { return Obj(name, parent.transform).AddComponent<Text>(); }

	static Button UIButton(string name, GameObject parent, UnityEngine.Events.UnityAction onClick)
	{
		// A null parent, as for the menu buttons, makes the button a root.
		GameObject go = Obj(name, parent != null ? parent.transform : null);
		go.AddComponent<Image>();
		Button button = go.AddComponent<Button>();
		if (onClick != null) button.onClick.AddListener(onClick);
		return button;
	}

	// An on-screen d-pad button: a held press sends its command to the player.
	static Button DPad(string name, GameObject manager)
	{
		Button button = UIButton(name, manager, null);
		// Up becomes MoveUp, Down MoveDown, and so on.
		button.gameObject.AddComponent<ButtonFunction>().functionName = "Move" + name;
		return button;
	}
}
