/*
 * Settings screen with music and sound toggles. OnEnable loads both flags from PlayerPrefs
 * strings, each toggle flips and saves its flag, and initView then updates the switch sprites,
 * knob positions and AudioManager volumes to match. On Android the back key closes the screen.
 */
using UnityEngine;

public class MHUISettingView : MHGameObject 
{
	public bool mIsMusicOpen=true;

	public bool mIsSoundOpen=true;

	public UISprite mMusicOnOrOffSp;
	public UISprite mMusicBallSp;

	public UISprite mSoundOnOrOffSp;
	public UISprite mSoundBallSp;

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		// The Escape key is read only on Android, where it acts as the back key.
		if(Application.platform==RuntimePlatform.Android)
		{
			if( Input.GetKeyDown(KeyCode.Escape) )
			{
				back();
			}
		}
	}

	void OnEnable()
	{
		// The stored strings are only ever written as "true" or "false" by the toggles, so
		// bool.Parse can read them back. When a key is absent, the default "true" starts the
		// setting on.
		mIsMusicOpen=bool.Parse(PlayerPrefs.GetString("music_state","true"));
		mIsSoundOpen=bool.Parse(PlayerPrefs.GetString("sound_state","true"));

		initView();
	}

	void OnDisable()
	{

	}

	/// <summary>
	/// Flips the music flag, writes it straight away with Save, and reapplies the view.
	/// </summary>
	public void isOpenMusic()
	{
		if(mIsMusicOpen)
		{
			mIsMusicOpen=false;
			PlayerPrefs.SetString("music_state","false");
			PlayerPrefs.Save();
		}
		else
		{
			mIsMusicOpen=true;
			PlayerPrefs.SetString("music_state","true");
			PlayerPrefs.Save();
		}

		initView();
	}

	/// <summary>
	/// Works like isOpenMusic but for the sound flag.
	/// </summary>
	public void isOpenSound()
	{
		if(mIsSoundOpen)
		{
			mIsSoundOpen=false;
			PlayerPrefs.SetString("sound_state","false");
			PlayerPrefs.Save();
		}
		else
		{
			mIsSoundOpen=true;
			PlayerPrefs.SetString("sound_state","true");
			PlayerPrefs.Save();
		}

		initView();
	}

	/// <summary>
	/// Runs on every enable and toggle, so the sprites and volumes always follow the flags. The
	/// null checks let it work when sprites are not assigned.
	/// </summary>
	public void initView()
	{
		if(mIsMusicOpen)
		{
			if(mMusicOnOrOffSp!=null)
			{
				mMusicOnOrOffSp.spriteName="open_btn";
				mMusicOnOrOffSp.MakePixelPerfect();
			}

			if(mMusicBallSp!=null)
			{
				// The knob sits at x=80 when on and at x=-15 when off.
				mMusicBallSp.transform.localPosition=new Vector3(80,0);
			}
			AudioManager.SharedInstance.MusicVolume = 1f;
			AudioManager.SharedInstance.UpdateMusicVolume();
			// Music changes also refresh the character sound volume. The sound branch below only
			// sets SoundVolume.
			AudioManager.SharedInstance.UpdateCharacterSoundVolume();
		}
		else
		{
			if(mMusicOnOrOffSp!=null)
			{
				mMusicOnOrOffSp.spriteName="close_btn";
				mMusicOnOrOffSp.MakePixelPerfect();
			}

			if(mMusicBallSp!=null)
			{
				mMusicBallSp.transform.localPosition=new Vector3(-15,0);
			}
			AudioManager.SharedInstance.MusicVolume = 0f;
			AudioManager.SharedInstance.UpdateMusicVolume();
			AudioManager.SharedInstance.UpdateCharacterSoundVolume();
		}

		if(mIsSoundOpen)
		{
			if(mSoundOnOrOffSp!=null)
			{
				mSoundOnOrOffSp.spriteName="open_btn";
				mSoundOnOrOffSp.MakePixelPerfect();
			}

			if(mSoundBallSp!=null)
			{
				mSoundBallSp.transform.localPosition=new Vector3(80,0);
			}

			AudioManager.SharedInstance.SoundVolume = 1f;
			
		}
		else
		{
			if(mSoundOnOrOffSp!=null)
			{
				mSoundOnOrOffSp.spriteName="close_btn";
				mSoundOnOrOffSp.MakePixelPerfect();
			}

			if(mSoundBallSp!=null)
			{
				mSoundBallSp.transform.localPosition=new Vector3(-15,0);
			}

			AudioManager.SharedInstance.SoundVolume = 0f;
			
		}
	}

	public void back()
	{
		MHUIManager.mSharedInstance.showSettingView(false);
	}

}
