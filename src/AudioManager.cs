using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Music (the launch music in the menus, the game music in a run), the boss warning and the sound
/// effects, at the volumes set from the settings.
/// </summary>
public class AudioManager : MonoBehaviour
{
	public static AudioManager SharedInstance;

	public enum BllEffects
	{
		bll_boss_bingci,
		bll_boss_bomb,
		bll_boss_gunshi,
		bll_boss_shandian,
		bll_boss_useskill,
		bll_fireworks1,
		bll_fireworks3,
		bll_level_up,
		bll_nvwang_death,
		bll_nvwang_xiao,
		bll_select_beibei,
		bll_select_meiqi,
		bll_select_meixue,
		bll_select_xiaolan,
		bll_select_youle,
		bll_weaponlv_up,
	}

	// Resources folder of the effect clips, each named as its BllEffects.
	public const string mSOUND_PATH = "Sounds/";

	public AudioClip mLaunchMusic;
	public AudioClip mGameMusic;
	public AudioClip mBossWaringSound;

	// Set from the settings (1 on, 0 off) and applied by UpdateMusicVolume / UpdateCharacterSoundVolume.
	[HideInInspector]
	public float MusicVolume = 1.0f;
	[HideInInspector]
	public float SoundVolume = 1.0f;

	private AudioSource mMusicSource;
	private AudioSource mBossWaringSource;
	private List<AudioSource> mFXSources = new List<AudioSource>();

	void Awake()
	{
		SharedInstance = this;
		mMusicSource = newSource(true);
		mBossWaringSource = newSource(true);
	}

	void Start()
	{
		StartLaunchMusic();
	}

	private AudioSource newSource(bool _loop)
	{
		AudioSource source = gameObject.AddComponent<AudioSource>();
		source.playOnAwake = false;
		source.loop = _loop;
		return source;
	}

	public void UpdateMusicVolume()
	{
		mMusicSource.volume = MusicVolume;
	}

	public void UpdateCharacterSoundVolume()
	{
		mBossWaringSource.volume = SoundVolume;
		foreach (AudioSource source in mFXSources)
		{
			source.volume = SoundVolume;
		}
	}

	public void StartLaunchMusic()
	{
		playMusic(mLaunchMusic);
	}

	public void StartGameMusic()
	{
		playMusic(mGameMusic);
	}

	public void StopGameMusic()
	{
		if (IsGameMusicPlaying())
		{
			mMusicSource.Stop();
		}
	}

	public bool IsGameMusicPlaying()
	{
		return mMusicSource.isPlaying && mMusicSource.clip == mGameMusic;
	}

	private void playMusic(AudioClip _clip)
	{
		mMusicSource.Stop();
		mMusicSource.clip = _clip;
		mMusicSource.volume = MusicVolume;
		mMusicSource.Play();
	}

	/// <summary>
	/// Plays an effect at _volume times the sound volume.
	/// </summary>
	public void PlayFX(BllEffects _effect, float _volume = 1.0f, float _pitch = 1.0f)
	{
		AudioSource source = null;
		foreach (AudioSource fxSource in mFXSources)
		{
			if (!fxSource.isPlaying)
			{
				source = fxSource;
				break;
			}
		}
		if (source == null)
		{
			source = newSource(false);
			mFXSources.Add(source);
		}
		source.clip = Resources.Load<AudioClip>(mSOUND_PATH + _effect.ToString());
		source.volume = SoundVolume * _volume;
		source.pitch = _pitch;
		source.Play();
	}

	/// <summary>
	/// Stops the effects playing; _stopAll stops the boss warning too.
	/// </summary>
	public void StopFX(bool _stopAll)
	{
		foreach (AudioSource source in mFXSources)
		{
			source.Stop();
		}
		if (_stopAll)
		{
			mBossWaringSource.Stop();
		}
	}

	public void playBossWaring(bool _isPlay)
	{
		if (_isPlay)
		{
			mBossWaringSource.clip = mBossWaringSound;
			mBossWaringSource.volume = SoundVolume;
			mBossWaringSource.Play();
		}
		else
		{
			mBossWaringSource.Stop();
		}
	}
}
