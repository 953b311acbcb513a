/*
 * Plays the game's sound from one persistent object that owns two AudioSources. The first loops
 * background music and also carries the one-shot effects from Play2D, and the second plays
 * ambience. Clips are assigned in the inspector through the nested serializable set, and static
 * switch methods pick them by string name, so callers need no reference to the object. Start
 * stores the instance and creates both sources, so every static call depends on Start having run
 * first. Each frame, Update mutes or unmutes the whole listener from the saved sound setting.
 */
using UnityEngine;
using System;

public class AudioManager : MonoBehaviour {

	/// <summary>
	/// Serializable so the inspector shows these fields; each string case in Play2D and PlayLoop
	/// reads one of them, and an unassigned field stays null.
	/// </summary>
	[Serializable]
	public class AudioClipSet{
		public AudioClip bgm;
		public AudioClip playerDetected;
		public AudioClip click;
		public AudioClip clink;
		public AudioClip takeOff;
		public AudioClip plopp;
		public AudioClip newRecord;
		public AudioClip playerUpgrade;
		public AudioClip menuButtons;
		public AudioClip swing;
		public AudioClip kopek;
		public AudioClip ninoRun;
		public AudioClip ninoDie;
		public AudioClip ninoSquish;
		public AudioClip ninoFall;
		public AudioClip ninoCached;
		public AudioClip reborn;
		public AudioClip claxon;
		public AudioClip carHit;
		public AudioClip genericoHit;
		public AudioClip turistHit;
		public AudioClip hipsterHit;
		public AudioClip wrestlerHit;
		public AudioClip mariachiHit;
		public AudioClip pepoHit;
		public AudioClip policemanHit;
		public AudioClip genericoDetect;
		public AudioClip turistDetect;
		public AudioClip hipsterDetect;
		public AudioClip wrestlerDetect;
		public AudioClip mariachiDetect;
		public AudioClip pepoDetect;
		public AudioClip policemanDetect;
		public AudioClip vida;
		public AudioClip countdown;
		public AudioClip birds;
		public AudioClip birds2;
		public AudioClip birds3;
		public AudioClip traffic;
		public AudioClip subway;
		public AudioClip rebornPanel;
		public AudioClip gameOver;
		public AudioClip star2;
		public AudioClip star3;
		public AudioClip coins2;
		public AudioClip gems;
		public AudioClip respawn;
		public AudioClip lose;
		public AudioClip unlock;
	}
	public AudioClipSet audios = new AudioClipSet();
	
	/// <summary>
	/// Holds background music and every Play2D effect; PlayOneShot layers effects over the looping
	/// music without stopping it.
	/// </summary>
	static private AudioSource _audio;
	/// <summary>
	/// Used only by PlayLoop, so changing ambience never interrupts the music on the first source.
	/// </summary>
	static private AudioSource _audio2;

	/// <summary>
	/// Set in Start, not Awake; the static methods reach the clip set through it.
	/// </summary>
	static private AudioManager instance;
	
	public GameObject oneShotPrefab;

	void Awake(){
		// Keeps the object and its two sources alive across scene loads, which the static fields
		// rely on.
		DontDestroyOnLoad(this);
	}

	// Use this for initialization
	void Start () {
		instance = this;
		_audio = gameObject.AddComponent<AudioSource>();
		_audio2 = gameObject.AddComponent<AudioSource>();
		Invoke("PlayBGM",0f);
	}
	
	void PlayBGM(){
		// Without an assigned bgm clip the first source stays idle but still serves one-shots.
		if(audios.bgm != null){
			_audio.clip = audios.bgm;
			_audio.loop = true;
			_audio.Play();
		}
	}
	
	void StopBGM(){
		_audio.Stop();
	}

	/// <summary>
	/// Name of the last ambience requested; it starts empty, so the first PlayLoop call always
	/// proceeds.
	/// </summary>
	static string lastClip = string.Empty;

	public static void PlayLoop(string clip){
		// A repeated name returns early without restarting, so calling PlayLoop("Traffic") every
		// frame keeps one continuous loop; "Birds" is rolled again only after a different name has
		// been passed.
		if(lastClip == clip){
			return;
		}
		lastClip = clip;

		switch(clip){
			case "Birds":
				// Half the time one of three bird clips is picked; Range with integer bounds
				// excludes 4, giving 1, 2 or 3. When the roll fails, the source keeps its previous
				// clip and loop flag, and the Play below still runs on it.
				if(UnityEngine.Random.value>=0.5f){
					switch(UnityEngine.Random.Range(1,4)){
						case 1: _audio2.clip = instance.audios.birds; break;
						case 2: _audio2.clip = instance.audios.birds2; break;
						case 3: _audio2.clip = instance.audios.birds3; break;
					}
					// Birds play once, unlike traffic and subway, which loop.
					_audio2.loop = false;
				}
			break;
			
			case "Traffic":
				_audio2.loop = true;
				_audio2.clip = instance.audios.traffic;
			break;
			
			case "Subway":
				_audio2.loop = true;
				_audio2.clip = instance.audios.subway;
			break;
		}
		// Runs for every new name, including a name that matches no case, which restarts whatever
		// clip the source already holds.
		_audio2.Play();
	}
	
	private void Update(){
		// Setting the global listener volume silences music and ambience too, not just effects,
		// and reapplying it every frame makes a toggle take effect at once.
		if(GameManager.Data.SfxOnOff){
			AudioListener.volume = 1;
		}else{
			AudioListener.volume = 0;
		}
	}

	static public void Play3D(string _clip, Vector3 position){
		AudioClip clip = new AudioClip();
		if (clip == null){
			return;
		}
		GameObject go = PoolManager.Pools["Audio"].Spawn(instance.oneShotPrefab, position, Quaternion.identity);
		AudioSource asrc = go.GetComponent<AudioSource>();
		asrc.clip = clip;
		asrc.Play ();
		PoolManager.Pools ["Audio"].Despawn(go, clip.length);
	}

	static public void _Play2D(string _clip){
		AudioClip clip = new AudioClip();
		if (clip == null){
			return;
		}
		GameObject go = PoolManager.Pools["Audio"].Spawn(instance.oneShotPrefab, Vector3.zero, Quaternion.identity);
		AudioSource asrc = go.GetComponent<AudioSource>();
		asrc.volume = 0.3f;
		asrc.PlayOneShot(clip);
		PoolManager.Pools ["Audio"].Despawn(go, clip.length);
	}

	static public void Play2D(string clip){
		// Effects are skipped entirely while sound is off, even though Update already mutes the
		// listener.
		if(!GameManager.Data.SfxOnOff){
			return;
		}

		switch(clip){
			case "PlayerDetected": 
				// Only this case checks for a missing clip and warns; the other cases pass their
				// field as is, and a name with no case does nothing.
				if(instance.audios.playerDetected){
					_audio.PlayOneShot(instance.audios.playerDetected);
				}else{
					Debug.LogWarning("No Player Detected Audio Clip");
				}
			break;
			case "Click": _audio.PlayOneShot(instance.audios.click); break;
			case "Clink": _audio.PlayOneShot(instance.audios.clink); break;
			case "TakeOff": _audio.PlayOneShot(instance.audios.takeOff); break;
			case "Plopp": _audio.PlayOneShot(instance.audios.plopp); break;
			case "NewRecord": _audio.PlayOneShot(instance.audios.newRecord); break;
			case "PlayerUpgrade": _audio.PlayOneShot(instance.audios.playerUpgrade); break;
			case "MenuButtons": _audio.PlayOneShot(instance.audios.menuButtons); break;
			case "Swing": _audio.PlayOneShot(instance.audios.swing); break;
			case "Kopek": _audio.PlayOneShot(instance.audios.kopek); break;
			case "NinoRun": _audio.PlayOneShot(instance.audios.ninoRun); break;
			case "NinoDie": _audio.PlayOneShot(instance.audios.ninoDie); break;
			case "NinoSquish": _audio.PlayOneShot(instance.audios.ninoSquish); break;
			case "NinoFall": _audio.PlayOneShot(instance.audios.ninoFall); break;
			case "NinoCached": _audio.PlayOneShot(instance.audios.ninoCached); break;
			case "Reborn": _audio.PlayOneShot(instance.audios.reborn); break;
			case "Claxon": _audio.PlayOneShot(instance.audios.claxon); break;
			case "CarHit":
				_audio.PlayOneShot(instance.audios.carHit); 
			break;
			case "GenericoHit": _audio.PlayOneShot(instance.audios.genericoHit); break;
			case "TuristHit": _audio.PlayOneShot(instance.audios.turistHit); break;
			case "HipsterHit": _audio.PlayOneShot(instance.audios.hipsterHit); break;
			case "WrestlerHit": _audio.PlayOneShot(instance.audios.wrestlerHit); break;
			case "MariachiHit": _audio.PlayOneShot(instance.audios.mariachiHit); break;
			case "PepoHit": _audio.PlayOneShot(instance.audios.pepoHit); break;
			case "PolicemanHit": _audio.PlayOneShot(instance.audios.policemanHit); break;
			case "GenericoDetect": _audio.PlayOneShot(instance.audios.genericoDetect); break;
			case "TuristDetect": _audio.PlayOneShot(instance.audios.turistDetect); break;
			case "HipsterDetect": _audio.PlayOneShot(instance.audios.hipsterDetect); break;
			case "WrestlerDetect": _audio.PlayOneShot(instance.audios.wrestlerDetect); break;
			case "MariachiDetect": _audio.PlayOneShot(instance.audios.mariachiDetect); break;
			case "PepoDetect": _audio.PlayOneShot(instance.audios.pepoDetect); break;
			case "PolicemanDetect": _audio.PlayOneShot(instance.audios.policemanDetect); break;
			case "Vida": _audio.PlayOneShot(instance.audios.vida); break;
			case "Countdown": _audio.PlayOneShot(instance.audios.countdown); break;
			// Birds, Traffic and Subway can also be fired once here on the first source, apart
			// from their PlayLoop ambience.
			case "Birds": _audio.PlayOneShot(instance.audios.birds); break;
			case "Traffic": _audio.PlayOneShot(instance.audios.traffic); break;
			case "Subway": _audio.PlayOneShot(instance.audios.subway); break;
			case "RebornPanel": _audio.PlayOneShot(instance.audios.rebornPanel); break;
			case "GameOver": _audio.PlayOneShot(instance.audios.gameOver); break;
			case "Star2": _audio.PlayOneShot(instance.audios.star2); break;
			case "Star3": _audio.PlayOneShot(instance.audios.star3); break;
			case "Coins2": _audio.PlayOneShot(instance.audios.coins2); break;
			case "Gems": _audio.PlayOneShot(instance.audios.gems); break;
			case "Respawn": _audio.PlayOneShot(instance.audios.respawn); break;
			case "Lose": _audio.PlayOneShot(instance.audios.lose); break;
			case "Unlock": _audio.PlayOneShot(instance.audios.unlock); break;	
		}
	}
}
