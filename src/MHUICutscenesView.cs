/*
 * Plays the open and close transitions of a two-cloud overlay. Each cloud fades and slides between
 * an x offset of ±640 and the centre. The caller's callback rides only on the left cloud's move,
 * and closing ends by deactivating the overlay.
 */
using UnityEngine;

public class MHUICutscenesView : MHGameObject
{
	public GameObject mLeftCloud;
	public GameObject mRightCloud;
	
	public MHUICutscenesView()
	{
		
	}
	
	public void showCutscenesAnim(GameObject _obj,string _function)
	{
		if(mLeftCloud != null)
		{
			MHAnimate.fadeTo(mLeftCloud,null,string.Empty,new Color(1,1,1,0),new Color(1,1,1,1),0.5f);
			MHAnimate.moveTo(mLeftCloud,_obj,_function,new Vector3(-640,0,0),new Vector3(0,0,0),0.5f,UITweener.Method.EaseOut);
		}
		if(mRightCloud != null)
		{
			MHAnimate.fadeTo(mRightCloud,null,string.Empty,new Color(1,1,1,0),new Color(1,1,1,1),0.5f);
			MHAnimate.moveTo(mRightCloud,null,string.Empty,new Vector3(640,0,0),new Vector3(0,0,0),0.5f,UITweener.Method.EaseOut);
		}
	}
	public void closoCutscenesAnim(GameObject _obj,string _function)
	{
		if(mLeftCloud != null)
		{
			MHAnimate.moveTo(mLeftCloud,_obj,_function,new Vector3(0,0,0),new Vector3(-640,0,0),0.5f,UITweener.Method.EaseIn);
			MHAnimate.fadeTo(mLeftCloud,null,string.Empty,new Color(1,1,1,1),new Color(1,1,1,0),0.5f);
		}
		if(mRightCloud != null)
		{
			MHAnimate.moveTo(mRightCloud,null,string.Empty,new Vector3(0,0,0),new Vector3(640,0,0),0.5f,UITweener.Method.EaseIn);
			// This fade lasts 0.6 s, longer than the 0.5 s moves, so closeCutscenes deactivates
			// the overlay after the clouds have slid out; with no right cloud the overlay stays
			// active.
			MHAnimate.fadeTo(mRightCloud,this.gameObject,"closeCutscenes",new Color(1,1,1,1),new Color(1,1,1,0),0.6f);
		}
	}
	public void closeCutscenes()
	{
		NGUITools.SetActive(this.gameObject,false);
	}
}
