/*
 * Animates a boss warning banner. Two warning strips slide in from ±480 to the centre and two
 * sliders move 280 units inward over 0.5 s. At the same time, four background sprites scroll
 * horizontally in endless loops. reset() puts every piece back at the start positions the tweens
 * use, so a reused warning starts from the same layout.
 */
using UnityEngine;

/// <summary>
/// boss警告界面
/// </summary>
public class MHUIBossWaringView : MHGameObject
{
	public GameObject mUpWaringObj;
	
	public GameObject mDownWaringObj;

	public GameObject mUpSliderObj;
	
	public GameObject mDownSliderObj;

	public GameObject mLeftSp1;

	public GameObject mLeftSp2;

	public GameObject mRightSp1;

	public GameObject mRightSp2;
	
	/// <summary>
	/// These positions match the "from" values in showWaringView and the loop start points in
	/// moveLeft11 and moveRight11.
	/// </summary>
	public void reset(){
		mUpWaringObj.transform.localPosition = new Vector3(480f, 0f, -1f);
		mDownWaringObj.transform.localPosition = new Vector3(-480f, 0f, -1f);
		mUpSliderObj.transform.localPosition = new Vector3(-460f, 110f, 0f);
		mDownSliderObj.transform.localPosition = new Vector3(460f, -110f, 0f);
		mLeftSp1.transform.localPosition = new Vector3(-84f, 0f, 0f);
		mLeftSp2.transform.localPosition = new Vector3(-572f, 0f, 0f);
		mRightSp1.transform.localPosition = new Vector3(84f, 0f, 0f);
		mRightSp2.transform.localPosition = new Vector3(572f, 0f, 0f);
	}
	
	public void showWaringView(){
		MHAnimate.moveTo(mUpWaringObj,null,string.Empty,new Vector3(480f, 0f, -1f),new Vector3(0f, 0f, -1f),0.5f);
		MHAnimate.moveTo(mDownWaringObj,null,string.Empty,new Vector3(-480f, 0f, -1f),new Vector3(0f, 0f, -1f),0.5f);
		MHAnimate.moveTo(mUpSliderObj,null,string.Empty,new Vector3(-460f, 110f, 0f),new Vector3(-180f, 110f, 0f),0.5f);
		MHAnimate.moveTo(mDownSliderObj,null,string.Empty,new Vector3(460f, -110f, 0f),new Vector3(180f, -110f, 0f),0.5f);

		// The first left and right sprites run a single 2 s leg from ±84 to ∓404. Their callbacks
		// then switch them to the same 4 s loop from ±572 that the second sprites use. Both legs
		// move at 244 units per second (488 in 2 s, 976 in 4 s), so the hand-off at 404 keeps the
		// speed unchanged.
		MHAnimate.moveTo (mLeftSp1,gameObject,"moveLeft11",new Vector3(-84f, 0f, 0f),new Vector3(404f, 0f, 0f),2,UITweener.Method.Linear);
		MHAnimate.moveTo (mLeftSp2,gameObject,string.Empty,new Vector3(-572f, 0f, 0f),new Vector3(404f, 0f, 0f),4,UITweener.Method.Linear, UITweener.Style.Loop);
		MHAnimate.moveTo (mRightSp1,gameObject,"moveRight11",new Vector3(84f, 0f, 0f),new Vector3(-404f, 0f, 0f),2,UITweener.Method.Linear);
		MHAnimate.moveTo (mRightSp2,gameObject,string.Empty,new Vector3(572f, 0f, 0f),new Vector3(-404f, 0f, 0f),4,UITweener.Method.Linear, UITweener.Style.Loop);
	}

	//左边动画
	public void moveLeft11(){
		MHAnimate.moveTo (mLeftSp1,gameObject,string.Empty,new Vector3(-572f, 0f, 0f),new Vector3(404f, 0f, 0f),4,UITweener.Method.Linear, UITweener.Style.Loop);
	}

	//右边动画
	public void moveRight11(){
		MHAnimate.moveTo (mRightSp1,gameObject,string.Empty,new Vector3(572f, 0f, 0f),new Vector3(-404f, 0f, 0f),4,UITweener.Method.Linear, UITweener.Style.Loop);
	}
}
