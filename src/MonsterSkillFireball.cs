/*
 * Launches a fireball that chases the player. startAttack creates it 22 units from the monster
 * along the player's facing, one unit up. Each frame, Update either pushes it along its own
 * forward or moves it straight toward a point one unit above the player, at 20 units per second.
 * destory removes the ball and the skill object.
 */
using UnityEngine;

public class MonsterSkillFireball : MonsterSkillBase {
	
	public GameObject mFireball; //火球
	GameObject mBulletGameObj;
	
	public MonsterSkillFireball(){
	}
	
	void Update(){
		base.Update();
		
		//跟随
		if(mBulletGameObj!=null){
			Vector3 _tempPos=GamePlayer.SharedInstance.CurrentPosition;
			_tempPos.y++;
			
			// The ball's offset is projected onto the player's forward direction. A negative value
			// means the ball is behind the player along that direction.
			float distanceAhead=Vector3.Dot(mBulletGameObj.transform.position-_tempPos,GamePlayer.SharedInstance.CachedTransform.forward);
			
			if(distanceAhead<0){
				mBulletGameObj.transform.Translate(mBulletGameObj.transform.forward * Time.deltaTime * 20);
			}else{
				
				mBulletGameObj.transform.position=Vector3.MoveTowards(mBulletGameObj.transform.position,
					_tempPos,Time.deltaTime * 20);
			}
		}
	}
	
	
	public override void attack ()
	{
		if(mFireball && GamePlayer.SharedInstance){
			startAttack();
		}
	}
	
	void startAttack(){
		
		Quaternion _angle=Quaternion.Euler(getTransform.eulerAngles.x,
			GamePlayer.SharedInstance.CachedTransform.eulerAngles.y,
			GamePlayer.SharedInstance.CachedTransform.eulerAngles.z);

		mBulletGameObj=MHWidget.Instantiate(mFireball,getTransform.position,_angle);
		//火球发出的起始点
		Vector3 _tempPos=GameController.SharedInstance.mMonster.transform.position + GamePlayer.SharedInstance.CachedTransform.forward*22;
		_tempPos.y++;
		mBulletGameObj.transform.position=_tempPos;
		
		mIsStartAttack=true;
		mSkillPositionTransform=mBulletGameObj.transform;
	}

	public override void destory ()
	{
		// The ball was instantiated directly rather than pooled, so it is destroyed here.
		if(mBulletGameObj!=null){
			Destroy(mBulletGameObj);
			mBulletGameObj=null;
		}
		
		Destroy(gameObject);
	}
}
