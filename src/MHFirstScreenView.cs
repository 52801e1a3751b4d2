/*
 * Runs the launch screen. It reads the app channel and phone number from native code, plays
 * looping launch music, and after 2 s swaps the tips object for the login object. startLoadingGame
 * stops the music and loads MainScene in the background, driving the progress bar until the load
 * is ready and then activating the scene. The Android back key quits directly on channel "0" and
 * otherwise hands off to the native exit.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 登录首画面
/// </summary>
public class MHFirstScreenView : MonoBehaviour
{
	/// <summary>
	/// 进度条
	/// </summary>
	public UIFilledSprite mProgressSp;
	
	/// <summary>
	/// 进度字眼
	/// </summary>
	public UILabel mPlanLab;
	
	/// <summary>
	/// 进度条数值
	/// </summary>
	private float mDisplayProgress = 0;
	
	/// <summary>
	/// 进度条的目标变量
	/// </summary>
	private int mToProgress = 0;
	
	/// <summary>
	/// 进度条整体
	/// </summary>
	public GameObject mProgressBar;
	
	/// <summary>
	/// 点击进入游戏
	/// </summary>
	public UISprite mClickEnterSp;
	
	/// <summary>
	/// Guards startLoadingGame so repeated taps start only one scene load.
	/// </summary>
	private bool mIsStartLoading = false;
	
	/// <summary>
	/// 音乐
	/// </summary>
	public AudioClip LaunchMusic;
 
	/// <summary>
	/// 音乐播放器
	/// </summary>
	private AudioSource LaunchSound;
    	
	//文字提示
	public GameObject mTips;
	
	public GameObject mLogin;
	
	/// <summary>
	/// Awake runs before Start, so the channel is set before any Update reads it; setAppChannel can
	/// overwrite it later.
	/// </summary>
	private void Awake(){
		MHConstant.mUMENG_APP_CHANNEL = UnityCallAndroid.getInstance().getAppChannel();
		MHConstant.mPHONE_NUMBER = UnityCallAndroid.getInstance().getPhoneNumber();
	}
	
	// Use this for initialization
	void Start () 
	{
		if(!LaunchSound) LaunchSound = gameObject.AddComponent<AudioSource>();
       	if(LaunchMusic)
		{
			LaunchSound.clip = LaunchMusic;
			LaunchSound.loop = true;
			LaunchSound.volume = 1.0f;
			LaunchSound.Play();
		}
		StartCoroutine(fadeTo());
	}
	
	IEnumerator fadeTo()
	{
		yield return new WaitForSeconds(2);
		mTips.SetActive(false);
		mLogin.SetActive(true);
	}
	
	void Update()
	{
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)) 
		{
			if(MHConstant.mUMENG_APP_CHANNEL.Equals("0")) {
				Application.Quit();
			} else {
				UnityCallAndroid.getInstance().onExit();
			}
		}
	}
	
	public void setAppChannel(string _channel) {
		MHConstant.mUMENG_APP_CHANNEL = _channel;
	}
	
	public void startLoadingGame() 
	{
		if(mIsStartLoading)
			return;
		if(LaunchSound)
			LaunchSound.Stop ();
		mClickEnterSp.enabled = false;
		NGUITools.SetActive(mProgressBar, true);
		mIsStartLoading = true;
		StartCoroutine("startLoading");
	}
	
	IEnumerator startLoading()
	{
		AsyncOperation op = Application.LoadLevelAsync("MainScene");
		op.allowSceneActivation = false;
		// With activation held back, progress stops at 0.9, so the loop exits there and the bar
		// jumps to 100 before activation. For example, progress 0.45 shows 45%.
		while(op.progress < 0.9f)
		{
			setLoadingPercentage((int)(op.progress * 100));
			yield return new WaitForEndOfFrame();
		}
		setLoadingPercentage(100f);
		yield return new WaitForEndOfFrame();

		setLoadingPercentage(100f);
		op.allowSceneActivation = true;
	}
	
	private void setLoadingPercentage(float _displayProgress) 
	{
		// fillAmount takes 0 to 1, so a percentage of 100 fills the bar.
		mProgressSp.fillAmount = _displayProgress / 100;
		mPlanLab.text = string.Empty + _displayProgress + "%";
	}
	
}
