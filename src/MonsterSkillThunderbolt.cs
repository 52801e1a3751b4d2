using System.Collections;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows five markers from a random pattern row, mirrored at random, then after 3 seconds strikes
/// lightning bolts on them.
/// </summary>
public class MonsterSkillThunderbolt : MonsterSkillBase {
	
	public const int mTHUNDERBOLT_NUMBER=5;//雷电的数量
	public GameObject mWarningEffectPrefabObj;
	List<GameObject> mWarningEffectObjs=new List<GameObject>();
	public GameObject mThunderboltPrefabObj;//雷电
	List<GameObject> mThunderboltEffectObjs=new List<GameObject>();
	
	bool mIsWaringMove=false;//用来控制预警效果的移动
	/// <summary>
	/// Each row holds distances (positive means ahead of the player) and then tracks (1 left, 0
	/// middle, -1 right); each needs mTHUNDERBOLT_NUMBER entries. MonsterSkillBomb reads this table
	/// too, with its 4-row bomb table: row i leaves free the tracks of that table's row i bombs.
	/// </summary>
	public static int[][][] mThunderPatterns=new int[][][] {
		new int[][] {new int[]{15,15,35,35,41},new int[]{0,1,-1,0,-1}},new int[][] {new int[]{3,3,18,18,37},new int[]{-1,1,0,-1,0}},
		new int[][] {new int[]{3,3,16,16,20},new int[]{0,-1,1,-1,0}},new int[][] {new int[]{3,3,15,30,30},new int[]{-1,1,0,-1,1}},
	};
	int mThunderPatternIdx;
	int mThunderMirror=1;
	
	public MonsterSkillThunderbolt(){}
	
	void Update(){
		base.Update();
		if(mWarningEffectObjs.Count>0 && mIsWaringMove){
			for(int i=0;i<mWarningEffectObjs.Count;i++){
				mWarningEffectObjs[i].transform.position=getPatternPosition(i);
			}
		}
	}
	
	// Where entry i of the current row lies: ahead of the monster, at the player's height, on its track.
	Vector3 getPatternPosition(int i){
		Transform _monsterTransform=GameController.SharedInstance.mMonster.transform;
		Vector3 _targetPosition=_monsterTransform.position+_monsterTransform.forward*(-mThunderPatterns[mThunderPatternIdx][0][i]);
		_targetPosition.y=GamePlayer.SharedInstance.CurrentPosition.y;
		return _targetPosition+_monsterTransform.right*(float)mThunderPatterns[mThunderPatternIdx][1][i]*(float)mThunderMirror;
	}
	
	public override void attack ()
	{
		// Markers remain until destory, so this skill fires once per instance.
		if(mWarningEffectPrefabObj && mWarningEffectObjs.Count==0){
			StartCoroutine(warning());
		}
	}
	
	protected override IEnumerator warning ()
	{
		mThunderPatternIdx=Random.Range(0,mThunderPatterns.Length);
		// Gives -1 or 0, so the pattern is mirrored half of the time.
		mThunderMirror=Random.Range(-1,1)<0 ? -1 : 1;
		
		for(int i=0;i<mTHUNDERBOLT_NUMBER;i++){
			//预警效果的生成
			GameObject _warningEffectObj=MHWidget.Instantiate(mWarningEffectPrefabObj,getTransform.position,Quaternion.Euler(0,0,0));
			_warningEffectObj.transform.position=getPatternPosition(i);
			mWarningEffectObjs.Add(_warningEffectObj);
		}
		
		mIsWaringMove=true;
		
		//待三秒后开始雷电
		yield return new WaitForSeconds(3);
		startAttack();
	}
	
	void startAttack(){
		if(GamePlayer.SharedInstance.IsDead){
			return;
		}
		
		if(mThunderboltPrefabObj && mThunderboltEffectObjs.Count==0){
			// The bolts and the hidden markers keep the positions they had at the strike.
			mIsWaringMove=false;
			
			for(int i=0;i<mTHUNDERBOLT_NUMBER;i++){
				GameObject _effectObj=MHWidget.Instantiate(mThunderboltPrefabObj,mWarningEffectObjs[i].transform.position,Quaternion.identity);
				_effectObj.transform.eulerAngles=GameController.SharedInstance.mMonster.transform.eulerAngles;
				GameEffectController _effect=_effectObj.GetComponent<GameEffectController>();
				if(_effect!=null){
					_effect.play();
				}
				mThunderboltEffectObjs.Add(_effectObj);
				NGUITools.SetActive(mWarningEffectObjs[i],false);
			}
			GameCamera.SharedInstance.Shake(0.15f,1,1,0);
			mIsStartAttack=true;
			mSkillPositionTransform=mThunderboltEffectObjs[mThunderboltEffectObjs.Count-1].transform;
			
			AudioManager.SharedInstance.PlayFX(AudioManager.BllEffects.bll_boss_shandian);
		}
	}
	
	public override void destory ()
	{
		for(int i=0;i<mThunderboltEffectObjs.Count;i++){
			Destroy(mThunderboltEffectObjs[i]);
		}
		mThunderboltEffectObjs.Clear();
		
		for(int j=0;j<mWarningEffectObjs.Count;j++){
			Destroy(mWarningEffectObjs[j]);
		}
		mWarningEffectObjs.Clear();
		
		Destroy(gameObject);
	}
}
