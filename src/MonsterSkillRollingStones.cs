/*
 * Runs the boss rolling-stone skill. attack starts a warning marker, which Update holds 10 units
 * along the player's facing from the monster. After three seconds startAttack hides the marker and
 * places the pooled stones at its spot, facing like the monster. From then on, Update moves the
 * stones along the monster's forward axis at mStoneRollingSpeed. destory returns the stones to the
 * pool and destroys the marker.
 */
using System.Collections;
using UnityEngine;

//滚石
public class MonsterSkillRollingStones : MonsterSkillBase {
	
	public GameObject mRollingStonesPrefab; //技能预制体
	GameObject mRollingStonesObj;//技能对象
	
	public GameObject mWarningEffect;//预警效果
	GameObject mGameEffectObj;//预警实时对象
	
	/// <summary>
	/// This is in units per second, because Update multiplies it by Time.deltaTime.
	/// </summary>
	private readonly float mStoneRollingSpeed=3f;
	
	public MonsterSkillRollingStones(){}
	
	void Update(){
		base.Update();
		
		if(mGameEffectObj!=null){
			Vector3 _targetPosition=GameController.SharedInstance.mMonster.transform.position+GamePlayer.SharedInstance.CachedTransform.forward*10;
			_targetPosition.y=GamePlayer.SharedInstance.CurrentPosition.y;
			mGameEffectObj.transform.position=_targetPosition;
		}
		
		if(mRollingStonesObj!=null){
			// The direction is re-read from the monster each frame, so the stones follow any turn
			// it makes.
			mRollingStonesObj.transform.position=mRollingStonesObj.transform.position+(GameController.SharedInstance.mMonster.transform.forward*(Time.deltaTime*mStoneRollingSpeed));
		}
	}
	
	//防止在出现警告时再次调用本接口
	public override void attack ()
	{
		if(mWarningEffect && mGameEffectObj==null){
			StartCoroutine(warning ());
		}
	}
	
	//预警效果
	protected override IEnumerator warning ()
	{
		mGameEffectObj=MHWidget.Instantiate(mWarningEffect.gameObject,getTransform.position,Quaternion.Euler(0,0,0));
		
		//将预警效果置于玩家身前10m的位置上
		Vector3 _targetPosition=GameController.SharedInstance.mMonster.transform.position+GamePlayer.SharedInstance.CachedTransform.forward*10;
		_targetPosition.y=GamePlayer.SharedInstance.CurrentPosition.y;
		mGameEffectObj.transform.position=_targetPosition;
		
		//待三屏时间(3秒)后攻击
		yield return new WaitForSeconds(3);
		// startAttack returns early if the player has died, leaving the marker in place.
		startAttack();
	}
	
	void startAttack(){
		if(GamePlayer.SharedInstance.IsDead){
			return;
		}
		
		if(mGameEffectObj){
			// The marker is hidden rather than destroyed. mGameEffectObj stays non-null, so attack
			// cannot start another warning until destory runs.
			NGUITools.SetActive(mGameEffectObj,false);
		}
		
		if(mRollingStonesPrefab && GamePlayer.SharedInstance){
			//滚石 技能预制体的生成
			if(mRollingStonesObj==null){
				// The stones are spawned once and reused on later calls.
				mRollingStonesObj=PoolManager.Pools["Enemies"].Spawn(mRollingStonesPrefab.transform).gameObject;
			}
			
			//旋转
			mRollingStonesObj.transform.eulerAngles=GameController.SharedInstance.mMonster.transform.eulerAngles;
			//重新定位
			mRollingStonesObj.transform.position=mGameEffectObj.transform.position;
			
			mIsStartAttack=true;
			mSkillPositionTransform=mRollingStonesObj.transform;
			
			AudioManager.SharedInstance.PlayFX(AudioManager.BllEffects.bll_boss_gunshi);
		}
	}
	
	public override void destory ()
	{
		if(mRollingStonesObj!=null){
			//回收对象池
			PoolManager.Pools["Enemies"].Despawn(mRollingStonesObj.transform);
			mRollingStonesObj=null;
		}
		
		if(mGameEffectObj){
			Destroy(mGameEffectObj);
			mGameEffectObj=null;
		}
		
		Destroy(gameObject);
	}
}
