/*
 * Runs the boss ice-thorn skill. attack starts the warning coroutine only when no markers exist.
 * The coroutine picks a random pattern and mirror, places five markers, and after three seconds
 * calls startAttack. Until then, Update keeps the markers following the monster. startAttack puts
 * five pooled thorns at the marker positions, plays them, hides the markers, and shakes the
 * camera. destory returns the thorns and destroys the markers.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class MonsterSkillIceThorn : MonsterSkillBase {
	
	public const int mICE_THORN_NUMBER=5;//冰刺的数量
	public GameObject mWarningEffectPrefabObj;
	List<GameObject> mWarningEffectObjs=new List<GameObject>();
	public GameObject mIceThornPrefabObj;//冰刺
	List<GameObject> mIceThornEffectObjs=new List<GameObject>();
	
	bool mIsWaringMove=false;//用来控制预警效果的移动
	/// <summary>
	/// These are five patterns, each holding five distances and five lanes, one pair per thorn. A
	/// thorn sits at -distance along the monster's forward axis and lane × mirror along its right
	/// axis. MonsterSkillBomb reads this table for its ice combination.
	/// </summary>
	public static int[][][] mIceThornPatterns=new int[][][] {
		new int[][] {new int[]{1,15,15,30,30},new int[]{0,-1,1,0,1}},new int[][] {new int[]{2,2,2,18,18},new int[]{-1,0,1,0,1}},
		new int[][] {new int[]{1,1,15,30,30},new int[]{-1,1,0,-1,1}},new int[][] {new int[]{1,18,18,30,30},new int[]{0,-1,1,-1,1}},
		new int[][] {new int[]{1,1,15,30,30},new int[]{-1,1,-1,-1,0}},
	};
	int mIceThornPatternIdx;
	int mIceThornMirror=1;
	
	public MonsterSkillIceThorn(){}
	
	void Update(){
		base.Update();
		// Markers follow the monster only while mIsWaringMove is set, which lasts from the end of
		// the warning until startAttack.
		if(mWarningEffectObjs.Count>0 && mIsWaringMove){
			for(int i=0;i<mWarningEffectObjs.Count;i++){
				Vector3 _targetPosition=GameController.SharedInstance.mMonster.transform.position
					+GameController.SharedInstance.mMonster.transform.forward*(-mIceThornPatterns[mIceThornPatternIdx][0][i]);;
				_targetPosition.y=GamePlayer.SharedInstance.CurrentPosition.y;
				mWarningEffectObjs[i].transform.position=_targetPosition;
				mWarningEffectObjs[i].transform.position=mWarningEffectObjs[i].transform.position
					+GameController.SharedInstance.mMonster.transform.right
					*(float)mIceThornPatterns[mIceThornPatternIdx][1][i]*(float)mIceThornMirror;
			}
		}
	}
	
	
	public override void attack ()
	{
		// The marker list is never emptied except by destory, so one instance warns once.
		if(mWarningEffectPrefabObj && mWarningEffectObjs.Count==0){
			StartCoroutine(warning());
		}
	}
	
	protected override IEnumerator warning ()
	{
		mIceThornPatternIdx=Random.Range(0,mIceThornPatterns.Length);
		// Integer Random.Range(-1,1) gives -1 or 0, so the mirror is -1 or 1. Pattern 1, for
		// example, with mirror -1 puts three thorns 2 units back in lanes 1, 0 and -1.
		int _iceThornMirrorRandom=Random.Range(-1,1);
		if(_iceThornMirrorRandom<0){
			mIceThornMirror=-1;
		}else{
			mIceThornMirror=1;
		}
		
		for(int i=0;i<mICE_THORN_NUMBER;i++){
			//预警效果的生成
			GameObject _warningEffectObj=MHWidget.Instantiate(mWarningEffectPrefabObj.gameObject,getTransform.position,Quaternion.Euler(0,0,0));
			
			//远近
			Vector3 _targetPosition=GameController.SharedInstance.mMonster.transform.position
				+GameController.SharedInstance.mMonster.transform.forward*(-mIceThornPatterns[mIceThornPatternIdx][0][i]);
			_targetPosition.y=GamePlayer.SharedInstance.CurrentPosition.y;
			_warningEffectObj.transform.position=_targetPosition;
			//左右
			_warningEffectObj.transform.position=_warningEffectObj.transform.position
				+GameController.SharedInstance.mMonster.transform.right
				*(float)mIceThornPatterns[mIceThornPatternIdx][1][i]*(float)mIceThornMirror;
			
			mWarningEffectObjs.Add(_warningEffectObj);
			
		}
		
		mIsWaringMove=true;
		
		//待三屏时间(3秒)后开始冰刺
		yield return new WaitForSeconds(3);
		startAttack ();
	}
	
	void startAttack(){
		if(GamePlayer.SharedInstance.IsDead){
			return;
		}

		// The empty-list check allows only one set of thorns per instance. Marker i is read for
		// thorn i, so both counts must match mICE_THORN_NUMBER.
		if(mIceThornPrefabObj && GamePlayer.SharedInstance && mIceThornEffectObjs.Count==0){
			Quaternion _angle=Quaternion.Euler(getTransform.eulerAngles.x,
				GamePlayer.SharedInstance.CachedTransform.eulerAngles.y,
				GamePlayer.SharedInstance.CachedTransform.eulerAngles.z);
			
			// The markers stop moving so the thorns land where the markers were last shown.
			mIsWaringMove=false;

			for(int i=0;i<mICE_THORN_NUMBER;i++){
				//冰刺 技能预制体的生成
				GameObject _effectObj=PoolManager.Pools["Enemies"].Spawn(mIceThornPrefabObj.transform).gameObject;
				//旋转
				_effectObj.transform.eulerAngles=GameController.SharedInstance.mMonster.transform.eulerAngles;
				//重新定位
				_effectObj.transform.position=mWarningEffectObjs[i].transform.position;
				_effectObj.GetComponent<GameEffectController>().play();
				
				mIceThornEffectObjs.Add(_effectObj);
				NGUITools.SetActive(mWarningEffectObjs[i],false);
			}
			GameCamera.SharedInstance.Shake(0.15f,1,1,0);
			mIsStartAttack=true;
			// The last thorn stands as the skill's position.
			mSkillPositionTransform=mIceThornEffectObjs[mIceThornEffectObjs.Count-1].transform;
			
			AudioManager.SharedInstance.PlayFX(AudioManager.BllEffects.bll_boss_bingci);
		}
	}

	public override void destory ()
	{
		for(int i=0;i<mIceThornEffectObjs.Count;i++){
			// Only thorns the pool still counts as spawned are despawned.
			if(PoolManager.Pools["Enemies"].IsSpawned(mIceThornEffectObjs[i].transform)){
				PoolManager.Pools["Enemies"].Despawn(mIceThornEffectObjs[i].transform);
			}
			mIceThornEffectObjs[i]=null;
		}
		mIceThornEffectObjs.Clear();

		for(int j=0;j<mWarningEffectObjs.Count;j++){
			Destroy(mWarningEffectObjs[j]);
			mWarningEffectObjs[j]=null;
		}
		mWarningEffectObjs.Clear();

		Destroy(gameObject);
	}
}
