using UnityEngine;

/// <summary>
/// The run's side of the UI: Play from the menu, and pause / unpause of the game time.
/// </summary>
public class UIManagerOz : MonoBehaviour
{
	public static UIManagerOz SharedInstance;

	// The camera of the run; the menu screens with their own camera turn it off.
	public Camera MainGameCamera;

	void Awake()
	{
		SharedInstance = this;
	}

	/// <summary>
	/// Play from the menu: a clean HUD, a new run, and the pre-run prop panel before it starts.
	/// </summary>
	public void OnPlayClicked()
	{
		MHUIManager.mSharedInstance.mInGameView.resetView();
		GameController.SharedInstance.OnPlayClickedUI();
		MHUIManager.mSharedInstance.showUsePropView(true);
		MHUIManager.mSharedInstance.mUsePropView.initView();
	}

	// Game time stops: the run, its timers and its coroutines wait.
	public void Pause()
	{
		Time.timeScale = 0f;
		GameController.SharedInstance.IsPaused = true;
	}

	public void Unpause()
	{
		Time.timeScale = 1.0f;
		GameController.SharedInstance.IsPaused = false;
	}
}
