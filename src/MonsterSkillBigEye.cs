/*
 * Runs a boss skill in two stages: a warning marker, then a big-eye object. attack starts the
 * warning coroutine, which places the marker and calls startAttack after three seconds. While the
 * marker exists, Update keeps it 10 units along the player's facing from the monster, at the
 * player's height. startAttack hides the marker and puts the pooled eye at the marker's position.
 * destory returns the eye to the pool and removes the marker.
 */
using System.Collections;
using UnityEngine;

public class MonsterSkillBigEye : MonsterSkillBase {

	public GameObject mBigEye;
	GameObject mBigEyeObj;//大眼珠 技能对象
	public GameObject mWarningEffect;
	GameObject mGameEffectObj;

	public MonsterSkillBigEye(){}

	void Update(){
		base.Update();

		if(mGameEffectObj!=null){
			Vector3 _targetPosition=GameController.SharedInstance.mMonster.transform.position+GamePlayer.SharedInstance.CachedTransform.forward*10;
			_targetPosition.y=GamePlayer.SharedInstance.CurrentPosition.y;
			mGameEffectObj.transform.position=_targetPosition;
		}
	}

	public override void attack ()
	{
		// startAttack only hides the marker, so mGameEffectObj stays non-null afterwards and no
		// second warning starts until destory clears it.
		if(mWarningEffect && mGameEffectObj==null){
			StartCoroutine(warning());
		}
	}

	protected override IEnumerator warning ()
	{
		mGameEffectObj=MHWidget.Instantiate(mWarningEffect.gameObject,getTransform.position,Quaternion.Euler(0,0,0));

		//将预警效果置于玩家身前10m的位置上
		Vector3 _targetPosition=GameController.SharedInstance.mMonster.transform.position+GamePlayer.SharedInstance.CachedTransform.forward*10;
		_targetPosition.y=GamePlayer.SharedInstance.CurrentPosition.y;
		mGameEffectObj.transform.position=_targetPosition;
		
		//待三屏时间(3秒)后攻击
		yield return new WaitForSeconds(3);
		startAttack();
	}

	void startAttack(){
		if(GamePlayer.SharedInstance.IsDead){
			return;
		}
		
		if(mGameEffectObj){
			NGUITools.SetActive(mGameEffectObj,false);
		}
		
		if(mBigEye && GamePlayer.SharedInstance){
			//大眼珠 技能预制体的生成
			if(mBigEyeObj==null){
				// The eye is spawned once and then reused; destory hands it back to the "Enemies"
				// pool.
				mBigEyeObj=PoolManager.Pools["Enemies"].Spawn(mBigEye.transform).gameObject;
			}
			
			//旋转
			mBigEyeObj.transform.eulerAngles=GameController.SharedInstance.mMonster.transform.eulerAngles;
			mBigEyeObj.transform.position=mGameEffectObj.transform.position;
			
			mIsStartAttack=true;
			mSkillPositionTransform=mBigEyeObj.transform;
			AudioManager.SharedInstance.PlayFX(AudioManager.BllEffects.bll_boss_useskill);
			}
	}
	
	public override void destory ()
	{
		if(mBigEyeObj!=null){
			//回收对象池
			PoolManager.Pools["Enemies"].Despawn(mBigEyeObj.transform);
			mBigEyeObj=null;
		}
		
		if(mGameEffectObj){
			Destroy(mGameEffectObj);
			mGameEffectObj=null;
		}

		Destroy(gameObject);
	}
}
