/*
 * Plays the boss-victory reward sequence as a chain of tween callbacks. init() resets the labels,
 * fires effects and bounces the title in. That tween's callback slides the middle panel to the
 * centre, and the slide's callback starts the gold count-up in Update. When the count reaches the
 * reward read from the boss table in Awake, the gold is added to the coin total once. A coroutine
 * then floats a "+gold" label and slides the panel off, ending by hiding the view.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// boss赢界面
/// </summary>
public class MHUIBossWinView : MHGameObject
{
	public UILabel mGoldTextLab;
	
	bool mIsBegin;
	
	int mAddGoldNum;
	
	int mTotalNum;
	
	int mPriceGold;
	
	public GameObject mTitleObj;
	
	public GameObject mMiddleObj;

	public GameEffectController mEffect;

	public UILabel mAddGoldLab;

	void Awake(){
		UIInfo.BossNode bossNode = new UIInfo.BossNode(UIDataControl.getInstance.mBossTable);
		mPriceGold = int.Parse(bossNode.Gold);
	}
	
	void Update(){
		if(mIsBegin){
			// Integer division halves the reward and frame time scales the step, so the count
			// takes about two seconds. For example, 100 gold at 0.02 s frames adds ceil(50×0.02)=1
			// per frame, about 100 frames.
			mAddGoldNum = (int)Mathf.Ceil((mPriceGold / 2) * Time.deltaTime);
			mTotalNum = mTotalNum + mAddGoldNum;
			if(mTotalNum >= mPriceGold){
				// The flag is cleared before crediting so the reward and coroutine happen only
				// once per init.
				mIsBegin = false;
				mGoldTextLab.text = "" + mPriceGold;
				GamePlayer.SharedInstance.CoinCountTotal += mPriceGold;
				StartCoroutine(moveToSide());
			}else{
				mGoldTextLab.text = "" + mTotalNum;
			}
		}
	}
	
	public void init(){
		mIsBegin = false;
		mAddGoldLab.text = string.Empty;
		mGoldTextLab.text = "0";
		mTotalNum = 0;
		mAddGoldNum = 0;
		mAddGoldLab.transform.localPosition = new Vector3(150f,350f,-30f);
		if(mEffect != null){
			mEffect.play();
		}
		AudioManager.SharedInstance.PlayFX(AudioManager.BllEffects.bll_fireworks1, 1f, 1f);
		mMiddleObj.transform.localPosition = new Vector3(640f,0f,0f);
		MHAnimate.scaleTo(mTitleObj,gameObject,"moveMiddleToCenter",new Vector3(0.5f,0.5f,1f),new Vector3(1f,1f,1f),0.5f,UITweener.Method.BounceIn);
	}
	
	public void moveMiddleToCenter(){
		MHAnimate.moveTo(mMiddleObj,gameObject,"beginAddGold",new Vector3(640f,0f,0f),new Vector3(0f,0f,0f),0.5f,UITweener.Method.EaseOut);
	}
	
	public void beginAddGold(){
		mIsBegin = true;
	}
	
	public IEnumerator moveToSide(){
		mAddGoldLab.text = "+" + mPriceGold;
		MHAnimate.moveTo(mAddGoldLab.gameObject,null,string.Empty,new Vector3(150f,350f,-30f),new Vector3(150f,390f,-30f),0.5f,UITweener.Method.Linear);
        yield return new WaitForSeconds(1f);
		MHAnimate.moveTo(mMiddleObj,gameObject,"disable",new Vector3(0f,0f,0f),new Vector3(-640f,0f,0f),0.5f,UITweener.Method.EaseIn);
	}
	
	public void disable(){
		MHUIManager.mSharedInstance.showBossWinView(false);
	}
}
