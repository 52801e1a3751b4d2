/*
 * Runs the boss bomb skill, alone or combined with an ice-thorn or thunderbolt strike. attack
 * picks the combination from the boss level and how many bomb rounds have run. For a combination
 * it shows five warning markers from a pattern table, which Update keeps tracking the monster.
 * Plain bombs instead go through a TimerController task. Either way startAttack counts the round,
 * places three pattern bombs, one lined-up row or a spaced random set, and then replaces the
 * markers with live effects. destory clears all three object lists.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class MonsterSkillBomb : MonsterSkillBase {
	
	public enum AttackSkillWithBomb:int{
		//此次炸弹攻击不与其他技能联动
		EMPTY=0,
		//此次炸弹攻击与冰刺技能联动
		ICE=1,
		//此次炸弹攻击与雷电攻击相关联
		THUNDER=2
	};
	
	public const int mICE_OR_THUNDER_NUMBER=5;//冰刺或雷电
	public const int mBOMB_NUMBER=3;//炸弹
	
	public GameObject mIceWarningEffectPrefabObj;
	public GameObject mThunderWarningEffectPrefabObj;
	private GameObject mWarningEffectPrefabObj;
	MHBetterList<GameObject> mWarningEffectObjs=new MHBetterList<GameObject>();
	
	public GameObject mIceThornPrefabObj;//冰刺
	public GameObject mThunderboltPrefabObj;//雷电
	MHBetterList<GameObject> mIceOrThunderEffectObjs=new MHBetterList<GameObject>();
	
	public GameObject mBombPrefabObj;//炸弹
	MHBetterList<GameObject> mBombEffectObjs=new MHBetterList<GameObject>();
	
	bool mIsWaringMove=false;//用来控制预警效果的移动
	/// <summary>
	/// This is either 1 or -1. It multiplies every lane value, so one pattern can appear flipped
	/// left to right.
	/// </summary>
	int mIceOrThunderMirror=1;
	
	/// <summary>
	/// attack fills these two tables together. The single index mIceOrThunderPatternIdx then reads
	/// the marker table and the bomb table in parallel.
	/// </summary>
	private int[][][] mMonsterAttackPatterns;
	private int[][][] mMonsterBombPatterns;
	private int mIceOrThunderPatternIdx;
	MonsterSkillBomb.AttackSkillWithBomb mMonsterAttackSkillWithBomb;
	
	private const int mMONSTER_LIFE_LIMIT_CREATE_ICE=1;

	public MonsterSkillBomb(){}
	
	//炸弹-雷电联合攻击模式
	private static int[][][] mBombWithThunderPatterns=new int[][][] {
		//第一组数字为距离，负数表示在身后，正数表示在身前；第二组为位置，1表示左，0表示中，-1表示右
		new int[][] {new int[]{15,35,41},new int[]{-1,1,1}},new int[][] {new int[]{3,18,37},new int[]{0,1,-1}},
		new int[][] {new int[]{3,16,20},new int[]{1,0,-1}},new int[][] {new int[]{3,15,15},new int[]{0,-1,1}},
	};
	/// <summary>
	/// Each entry has three distances and three lanes, one pair per bomb. createBombs puts a bomb
	/// at -distance along the monster's forward axis and at lane × mirror along its right axis.
	/// </summary>
	private static int[][][] mBombWithIcePatterns=new int[][][] {
		//第一组数字为距离，负数表示在身后，正数表示在身前；第二组为位置，1表示左，0表示中，-1表示右
		new int[][] {new int[]{-2,15,28},new int[]{-1,0,-1}},new int[][] {new int[]{-3,15,18},new int[]{0,-1,-1}},
		new int[][] {new int[]{-2,15,28},new int[]{0,-1,0}},new int[][] {new int[]{-2,10,28},new int[]{-1,-1,0}},
		new int[][] {new int[]{-2,12,25},new int[]{0,1,0}},
	};
	

	void Update(){
		base.Update();
		

		// mIsWaringMove is true only between the warning and the strike. During that time the
		// markers are recomputed every frame from the monster's current transform, so they move
		// with it.
		if(mWarningEffectObjs.size>0 && mIsWaringMove){
			for(int i=0;i<mWarningEffectObjs.size;i++){
				Vector3 _targetPosition=GameController.SharedInstance.mMonster.transform.position
					+GameController.SharedInstance.mMonster.transform.forward*(-mMonsterAttackPatterns[mIceOrThunderPatternIdx][0][i]);
				_targetPosition.y=GamePlayer.SharedInstance.CurrentPosition.y;
				mWarningEffectObjs[i].transform.position=_targetPosition;
				mWarningEffectObjs[i].transform.position=mWarningEffectObjs[i].transform.position
					+GameController.SharedInstance.mMonster.transform.right
					*(float)mMonsterAttackPatterns[mIceOrThunderPatternIdx][1][i]*(float)mIceOrThunderMirror;
			}
		}
	}

	public override void attack ()
	{
		// The combination is fixed here for the whole round. startAttack and createBombs later
		// read mMonsterAttackSkillWithBomb again.
		mMonsterAttackSkillWithBomb=getAttackSkillWithBomb();
		if(mMonsterAttackSkillWithBomb!=MonsterSkillBomb.AttackSkillWithBomb.EMPTY){
			
			if(mMonsterAttackSkillWithBomb==MonsterSkillBomb.AttackSkillWithBomb.THUNDER){
				mWarningEffectPrefabObj=mThunderWarningEffectPrefabObj;
				mMonsterAttackPatterns=MonsterSkillThunderbolt.mThunderPatterns;
				mMonsterBombPatterns=mBombWithThunderPatterns;
			}else if(mMonsterAttackSkillWithBomb==MonsterSkillBomb.AttackSkillWithBomb.ICE){
				mWarningEffectPrefabObj=mIceWarningEffectPrefabObj;
				mMonsterAttackPatterns=MonsterSkillIceThorn.mIceThornPatterns;
				mMonsterBombPatterns=mBombWithIcePatterns;
			}
			
			StartCoroutine(warning());
			
		}else{
			// Plain bombs get no markers. startAttack is scheduled with a delay argument of 3, and
			// its object parameter exists to suit this callback.
			TimerController.getInstance.addTimerTask(new TimerTask (gameObject, startAttack, 3));
		}
	}
	
	AttackSkillWithBomb getAttackSkillWithBomb(){
		AttackSkillWithBomb _attackSkill=AttackSkillWithBomb.EMPTY;
		// Trace: round counter 0, not level "3" gives EMPTY. Counter 2 on another level gives ICE.
		// Level "3" with counter 0 or 1 gives THUNDER. Level "3" with counter above 1 picks ICE or
		// THUNDER at random.
		bool _isLevelThree=GameController.SharedInstance.mMonster.getBossLevelNode().LevelId.Equals("3");
		bool _hasCreatedBombsBefore=GameController.SharedInstance.mMonster.mMonsterCreateBombsTimes>1;
		if(_hasCreatedBombsBefore && _isLevelThree){
			// Integer Random.Range excludes the upper bound, so this yields -1 (ICE) or 0
			// (THUNDER), an even split.
			int _random=Random.Range(-1,1);
			if(_random<0){
				_attackSkill=AttackSkillWithBomb.ICE;
			}else{
				_attackSkill=AttackSkillWithBomb.THUNDER;
			}
		}else{
			if(_hasCreatedBombsBefore){
				_attackSkill=AttackSkillWithBomb.ICE;
			}
			if(_isLevelThree){
				_attackSkill=AttackSkillWithBomb.THUNDER;
			}
		}
		return _attackSkill;
	}

	protected override IEnumerator warning ()
	{
		if(mMonsterAttackPatterns==null){
			yield return null;
		}
		
		// The same index later selects the bomb pattern. That relies on the bomb table having an
		// entry at every index of the attack table.
		mIceOrThunderPatternIdx=Random.Range(0,mMonsterAttackPatterns.Length);
		// As above, -1 or 0 comes out, which maps to a mirror of -1 or 1.
		int _iceOrThunderMirrorRandom=Random.Range(-1,1);
		if(_iceOrThunderMirrorRandom<0){
			mIceOrThunderMirror=-1;
		}else{
			mIceOrThunderMirror=1;
		}
		
		for(int i=0;i<mICE_OR_THUNDER_NUMBER;i++){
			//预警效果的生成
			GameObject _warningEffectObj=MHWidget.Instantiate(mWarningEffectPrefabObj.gameObject,getTransform.position,Quaternion.Euler(0,0,0));
			
			//远近
			Vector3 _targetPosition=GameController.SharedInstance.mMonster.transform.position
				+GameController.SharedInstance.mMonster.transform.forward*(-mMonsterAttackPatterns[mIceOrThunderPatternIdx][0][i]);
			_targetPosition.y=GamePlayer.SharedInstance.CurrentPosition.y;
			_warningEffectObj.transform.position=_targetPosition;
			//左右
			_warningEffectObj.transform.position=_warningEffectObj.transform.position
				+GameController.SharedInstance.mMonster.transform.right
				*(float)mMonsterAttackPatterns[mIceOrThunderPatternIdx][1][i]*(float)mIceOrThunderMirror;
			
			mWarningEffectObjs.Add(_warningEffectObj);
			
		}
		
		mIsWaringMove=true;
		
		//待三屏时间(3秒)后开始炸弹及冰刺的半随机模式攻击
		yield return new WaitForSeconds(3);
		// This passes null only to satisfy the TimerTask-style signature.
		startAttack(null);
	}

	void startAttack(object _obj){
		
		// This returns before the counter changes, so an aborted round is not counted.
		if( !GameController.SharedInstance.mMonster.gameObject.activeSelf ||
		   GamePlayer.SharedInstance.IsDead){
			return;
		}
		
		// The counter goes up before createBombs reads it. The first round therefore sees 1 and
		// builds the lined-up row, and later rounds see 2 or more.
		GameController.SharedInstance.mMonster.mMonsterCreateBombsTimes++;
		
		createBombs();
		
		if(mMonsterAttackSkillWithBomb==MonsterSkillBomb.AttackSkillWithBomb.EMPTY){
			return;
		}
		
		GameObject _thunderOrIceEffectObj=null;
		if(mMonsterAttackSkillWithBomb==MonsterSkillBomb.AttackSkillWithBomb.THUNDER){
			_thunderOrIceEffectObj=mThunderboltPrefabObj;
		}else if(mMonsterAttackSkillWithBomb==MonsterSkillBomb.AttackSkillWithBomb.ICE){
			_thunderOrIceEffectObj=mIceThornPrefabObj;
		}
		
		// The size check limits each component instance to one set of ice or thunder effects. The
		// list empties only in destory.
		if(_thunderOrIceEffectObj && GamePlayer.SharedInstance && mIceOrThunderEffectObjs.size==0){
			Quaternion _angle=Quaternion.Euler(getTransform.eulerAngles.x,
												GamePlayer.SharedInstance.CachedTransform.eulerAngles.y,
												GamePlayer.SharedInstance.CachedTransform.eulerAngles.z);
			// Markers stop following the monster here. Each effect copies its marker's position
			// just before that marker is hidden.
			mIsWaringMove=false;
			
			for(int i=0;i<mICE_OR_THUNDER_NUMBER;i++){
				//冰刺 技能预制体的生成
				GameObject _effectObj=MHWidget.Instantiate(_thunderOrIceEffectObj,getTransform.position,_angle);
				
				//旋转
				_effectObj.transform.eulerAngles=GameController.SharedInstance.mMonster.transform.eulerAngles;
				//重新定位
				_effectObj.transform.position=mWarningEffectObjs[i].transform.position;
				_effectObj.GetComponent<GameEffectController>().play();
				
				mIceOrThunderEffectObjs.Add(_effectObj);
				NGUITools.SetActive(mWarningEffectObjs[i],false);
			}
			
			GameCamera.SharedInstance.Shake(0.15f,1,1,0);
			
			mIsStartAttack=true;
			// The last spawned effect stands as the skill's position.
			mSkillPositionTransform=mIceOrThunderEffectObjs[mIceOrThunderEffectObjs.size-1].transform;

			if(mMonsterAttackSkillWithBomb==MonsterSkillBomb.AttackSkillWithBomb.THUNDER){
				AudioManager.SharedInstance.PlayFX(AudioManager.BllEffects.bll_boss_shandian);
			}else if(mMonsterAttackSkillWithBomb==MonsterSkillBomb.AttackSkillWithBomb.ICE){
				AudioManager.SharedInstance.PlayFX(AudioManager.BllEffects.bll_boss_bingci);
			}
		}
	}

	private void createBombs(){
		// Bombs are created only while the list is empty, so one skill instance places at most one
		// set.
		if(GamePlayer.SharedInstance && mBombEffectObjs.size==0 && mBombPrefabObj!=null){
			if(mMonsterAttackSkillWithBomb!=MonsterSkillBomb.AttackSkillWithBomb.EMPTY && mMonsterBombPatterns!=null){
				for(int i=0;i<mBOMB_NUMBER;i++){
					GameObject _bombObj=PoolManager.Pools["Enemies"].Spawn(mBombPrefabObj.transform).gameObject;
					//远近
					Vector3 _targetPosition=GameController.SharedInstance.mMonster.transform.position
						+GameController.SharedInstance.mMonster.transform.forward*(-mMonsterBombPatterns[mIceOrThunderPatternIdx][0][i]);
					_targetPosition.y=GamePlayer.SharedInstance.CurrentPosition.y;
					_bombObj.transform.position=_targetPosition;
					//旋转
					_bombObj.transform.eulerAngles=GameController.SharedInstance.mMonster.transform.eulerAngles;
					//左右
					_bombObj.transform.position=_bombObj.transform.position
						+GameController.SharedInstance.mMonster.transform.right
						*(float)mMonsterBombPatterns[mIceOrThunderPatternIdx][1][i]*(float)mIceOrThunderMirror;
					
					mBombEffectObjs.Add(_bombObj);
				}
			}else{
				// The counter is exactly 1 only on the first counted round, and that round gets
				// the guide row plus the tip, shown if the monster is active. Later plain rounds
				// place random bombs.
				if(GameController.SharedInstance.mMonster.mMonsterCreateBombsTimes==1){
					createBombsLinedUp();
					if(GameController.SharedInstance.mMonster.gameObject.activeSelf){
						MHUIManager.mSharedInstance.showBossBombTips(true);
					}
				}else{
					createBombsRandomly();
				}
				
				mIsStartAttack=true;
				mSkillPositionTransform=mBombEffectObjs[mBombEffectObjs.size-1].transform;
				
				AudioManager.SharedInstance.PlayFX(AudioManager.BllEffects.bll_boss_useskill);
			}
		}
	}

	//纵向 所有点处于一条直线
	private void createBombsLinedUp(){
		for(int i=0;i<3;i++){
			// i-1 gives lanes -1, 0 and 1, making a full row at distance 10.
			createBomb(10,i-1);
		}
	}

	//纵向 随机
	private void createBombsRandomly(){
		// Upper bound excluded, so 1 to 3 bombs.
		int _bombsNum=Random.Range(1,MonsterSkillBomb.mBOMB_NUMBER+1);//炸弹的数量
		// Candidates run from 1 to 9, the cells of a 3×3 grid decoded by getBombPositionByIdx.
		MHBetterList<int> _bombPositionIdxList=createDifferentRandoms(1,10,_bombsNum);
		if(_bombPositionIdxList==null){
			// If no spaced set was found, one bomb goes at distance 2, lane -1.
			createBomb(2,-1);
		}else{
			for(int i=0;i<_bombPositionIdxList.size;i++){
				int[] _singlePosition=getBombPositionByIdx(_bombPositionIdxList[i]);
				createBomb(_singlePosition[0],_singlePosition[1]);
			}
		}
	}
	
	private void createBomb(int _distanceOffset,int _trackIdx){
		GameObject _bombObj=PoolManager.Pools["Enemies"].Spawn(mBombPrefabObj.transform).gameObject;
		Vector3 _targetPosition=GameController.SharedInstance.mMonster.transform.position
				+GameController.SharedInstance.mMonster.transform.forward*(-_distanceOffset);
		_targetPosition.y=GamePlayer.SharedInstance.CurrentPosition.y;
		// The lane is negated here, unlike the pattern path. So lane -1 ends up one unit along the
		// monster's right axis.
		_targetPosition=_targetPosition+GameController.SharedInstance.mMonster.transform.right*(-_trackIdx);
		_bombObj.transform.eulerAngles=GameController.SharedInstance.mMonster.transform.eulerAngles;
		_bombObj.transform.position=_targetPosition;
		
		mBombEffectObjs.Add(_bombObj);
	}
	
	private int[] getBombPositionByIdx(int _bombPositionIdx){
		int[] _positions=new int[2];
		// Cells 1–3 map to distance 10, 4–6 to 18 and 7–9 to 26. For example, cell 5 gives
		// (7/3-1)×8+10 = 18 and (7%3)-1 = 0, the middle lane. Cell 1 gives distance 10 and lane
		// -1.
		int _distanceOffset=10+((_bombPositionIdx+2)/3-1)*8;
		int _trackIdx=(_bombPositionIdx+2)%3-1;
		_positions[0]=_distanceOffset;
		_positions[1]=_trackIdx;
		return _positions;
	}

	public override void destory ()
	{
		for(int i=0;i<mBombEffectObjs.size;i++){
			// The IsSpawned check skips bombs the pool no longer counts as spawned, so Despawn is
			// called only on active ones.
			if(PoolManager.Pools["Enemies"].IsSpawned(mBombEffectObjs[i].transform)){
				PoolManager.Pools["Enemies"].Despawn(mBombEffectObjs[i].transform);
			}
			mBombEffectObjs[i]=null;
		}
		mBombEffectObjs.Clear();
		
		for(int j=0;j<mIceOrThunderEffectObjs.size;j++){
			// These effects came from Instantiate rather than the pool, so they are destroyed
			// instead of despawned.
			Destroy(mIceOrThunderEffectObjs[j]);
			mIceOrThunderEffectObjs[j]=null;
		}
		mIceOrThunderEffectObjs.Clear();
		
		for(int k=0;k<mWarningEffectObjs.size;k++){
			Destroy(mWarningEffectObjs[k]);
			mWarningEffectObjs[k]=null;
		}
		mWarningEffectObjs.Clear();
		
		Destroy(gameObject);
	}

	public MHBetterList<int> createDifferentRandoms(int _randomMin,int _randomMax,int _randomNum){
		MHBetterList<int> _randomList=new MHBetterList<int>();
		// This caps the number of draws. If it runs out before enough distinct, non-adjacent
		// values appear, the method returns null.
		int _resetTimes=10000;
		for(int i=0;i<_resetTimes;i++){
			int _tempRandom=Random.Range(_randomMin,_randomMax);
			if(!_randomList.Contains(_tempRandom) && !isSideBySide(_tempRandom,_randomList)){
				_randomList.Add(_tempRandom);
				if(_randomList.size==_randomNum){
					break;
				}
			}
		}
		
		// The list is sorted ascending, so bombs are created nearest row first.
		_randomList.Sort(compareTwoNum);
		
		if(_randomList.size<_randomNum){
			_randomList=null;
		}
		return _randomList;
	}

	/// <summary>
	/// Two grid cells are neighbours when they differ by 3 (same lane, adjacent row), or differ by
	/// 1 within the same row. The modulo test keeps 3 and 4 apart, since they sit in different
	/// rows. Diagonals such as 5 and 9 are allowed.
	/// </summary>
	private bool isSideBySide(int _randomNum,MHBetterList<int> _randomList){
		if(_randomList.size==0){
			return false;
		}
		for(int i=0;i<_randomList.size;i++){
			//左边或右边
			bool _isLeftOrRight=(Mathf.Abs(_randomNum-_randomList[i])==1) && (Mathf.Abs((_randomNum+2)%3-(_randomList[i]+2)%3)==1);
			//前边或后边
			bool _isFrontOrBehind=(Mathf.Abs(_randomNum-_randomList[i])==3);
			if(_isLeftOrRight || _isFrontOrBehind){
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// This is an ascending integer comparison used by the sort above.
	/// </summary>
	public int compareTwoNum(int _left,int _right){
		if(_left<_right){
			return -1;
		}else if(_left==_right){
			return 0;
		}else{
			return 1;
		}
	}
}
