// Stand-in for the Unity engine (not the engine itself): blank media and the components that play
// or show them. Audio sources record in Host.Played the clips they play.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum LightShadows { None, Hard, Soft }

	public class Sprite : Object { }

	/// <summary>A blank clip: a name and a length in seconds.</summary>
	public class AudioClip : Object
	{
		public float length;
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = clip != null;
			if (clip != null) Host.Played.Add(clip.name);
		}

		public void Stop() { isPlaying = false; }

		public void PlayOneShot(AudioClip clip)
		{
			if (clip != null) Host.Played.Add(clip.name);
		}
	}

	public class Light : Behaviour
	{
		public LightShadows shadows = LightShadows.Hard;
	}

	public class Animator : Behaviour
	{
		/// <summary>The triggers set, in order.</summary>
		public readonly List<string> triggers = new List<string>();
		public void SetTrigger(string name) { triggers.Add(name); }
	}
}
