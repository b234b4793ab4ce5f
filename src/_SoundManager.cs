/*
 * Owns the game's sounds as a list of inspector-configured entries, each keyed by an id. Awake
 * keeps a single manager across scenes and gives every entry its own AudioSource with the entry's
 * clip, volume, pitch and loop settings. Play and Stop look entries up by id, while Pause, UnPause
 * and MuteAll walk the whole list. PlayMaker actions and buttons reach it through the singleton
 * Instance.
 */
using UnityEngine;
using System;

public class _SoundManager : MonoSingleton<_SoundManager>
{
	/// <summary>
	/// Values count up from None at 0 in declaration order. The random actions pick from integer
	/// ranges of these, so variants of one sound must stay contiguous. Unity stores serialized enum
	/// fields by number, so inserting a member shifts ids already saved in Sound entries and
	/// buttons.
	/// </summary>
	public enum ID
	{
		None,
		Click,
		Footsteps,
		Firecrackers,

		BGM,

		FastFuse,
		Fuse01,
		Fuse02,

		MatchFuse01,
		MatchFuse02,

		Explosion01,
		Explosion02,
		Explosion03,
		Explosion04,
		Explosion05,

		BigExplosion01,
		BigExplosion02,
		BigExplosion03,
		BigExplosion04,
		BigExplosion05,

		SnowBlast01,
		SnowBlast02,
		SnowBlast03,

		ShitBlast01,
		ShitBlast02,
		ShitBlast03,
		ShitBlast04,

		BalloonBurst01,
		BalloonBurst02,
		BalloonBurst03,
		BalloonBurst04,
		BalloonBurst05,
		BalloonHit01,
		BalloonHit02,
		BalloonHit03,

		Coin01,
		Coin02,
		Coin03,
		Coin04,

		DogBark01,
		DogBark02,
		DogBark03,
		DogGrowl01,
		DogGrowl02,
		DogGrowl03,
		DogRun,
		DogWhimper01,
		DogWhimper02,
		DogWhimper03,

		GooseHonk01,
		GooseHonk02,
		GooseHonk03,
		GooseHonkThreaten,
		GooseFlap,
		GooseAttack,
		GooseWhimper,

		RocketWhistle01,
		RocketWhistle02,
		RocketWhistle03,

		Sniffle01,
		Sniffle02,
		Sniffle03,

		Laugh01,
		Laugh02,
		Laugh03,

		Cry01,
		Cry02,
		Cry03,

		Scream01,
		Scream02,
		Scream03,

		Giggle01,
		Giggle02,
		Giggle03,

		Woosh01,
		Woosh02,

		Win,


		CoinRewarded,
		CoinsPurchased,
		KidPurchased,
		KidSelected,
		GameOver,
		Tricycle,
		KidMarch,
		Encounter,
		Insufficient
	}

	[Serializable]
	public class Sound
	{
		public ID id;
		public AudioClip clip;
		public bool loop;

		[Range (0f, 3f)] public float volume = 1f;
		[Range (0.1f, 3f)] public float pitch = 1f;

		/// <summary>
		/// False keeps the sound playing through Pause and UnPause.
		/// </summary>
		public bool pausable = true;

		/// <summary>
		/// Filled in by Awake, not in the inspector.
		/// </summary>
		[HideInInspector]
		public AudioSource source;
	}

	public Sound[] sounds;

	/// <summary>
	/// Keeps one manager: a second copy destroys itself, and the first registers as instance and
	/// survives scene loads. The inner call passes an argument, so it resolves to Unity's static
	/// DontDestroyOnLoad rather than to this parameterless method.
	/// </summary>
	private void DontDestroyOnLoad()
	{
		// This keeps us from having two sound managers in our scene
		if (instance != null && instance != this)
		{
			Destroy(gameObject);
		}
		else if (instance == null)
		{
			instance = this;
			// Sets this to not be destroyed when reloading scene
			DontDestroyOnLoad(gameObject);
		}
	}

	private void Awake()
	{
		// Destroy takes effect after the current frame, so a duplicate still runs the loop below.
		DontDestroyOnLoad();

		foreach (Sound sound in sounds)
		{
			// Each entry gets its own AudioSource on this object, so different sounds can overlap.
			sound.source		= gameObject.AddComponent<AudioSource>();
			sound.source.clip	= sound.clip;
			sound.source.volume	= sound.volume;
			sound.source.pitch	= sound.pitch;
			sound.source.loop	= sound.loop;
		}
	}

	private void Start()
	{
	}

	public void Play (ID id)
	{
		// Array.Find returns the first entry with this id, so later entries sharing the id are
		// never played.
		Sound sound = Array.Find(sounds, sound_ => sound_.id == id);
		if (sound == null)
		{
			Debug.LogWarning ("Sound: " + id + " not found.");
			return;
		}

		sound.source.Play ();
	}

	public void Stop (ID id)
	{
		Sound sound = Array.Find(sounds, sound_ => sound_.id == id);
		if (sound == null)
		{
			Debug.LogWarning ("Sound: " + id + " not found.");
			return;
		}

		if (sound.source == null) return;

		sound.source.Stop ();
	}

	public void Pause()
	{
		foreach(var sound in sounds)
		{
			if(sound==null) continue;

			if(sound.source==null) continue;

			// Only entries marked pausable are paused; the rest keep playing.
			if(sound.pausable)
				sound.source.Pause();
		}
	}

	public void UnPause()
	{
		foreach(var sound in sounds)
		{
			if(sound==null) continue;

			if(sound.source==null) continue;

			if(sound.pausable)
				sound.source.UnPause();
		}
	}

	/// <summary>
	/// Unlike Pause, this ignores the pausable flag and sets mute on every created source. Pass
	/// false to unmute.
	/// </summary>
	public void MuteAll(bool mute = true)
	{
		foreach(var sound in sounds)
		{
			if(sound==null) continue;

			if(sound.source==null) continue;

			sound.source.mute = mute;
		}
	}

}
