/*
 * Shows a boss tip popup that freezes game time with Time.timeScale 0 while it is open; close()
 * sets it back to 1 and hides the popup.
 */
using UnityEngine;

/// <summary>
/// boss界面
/// </summary>
public class MHUIBossBombTips : MHGameObject
{
	public GameObject mMiddleObj;
	
	public void init(){
		Time.timeScale = 0;
		MHAnimate.scaleTo(mMiddleObj,null,string.Empty,new Vector3(0.8f,0.8f,1f),new Vector3(1f,1f,1f),0.5f,UITweener.Method.BounceIn);
	}
	
	public void close(){
		Time.timeScale = 1;
		MHUIManager.mSharedInstance.showBossBombTips(false);
	}
}
