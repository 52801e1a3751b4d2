/*
 * Shared base for boss skills. Monster clones a subclass and calls attack, and the subclass sets
 * mIsStartAttack and mSkillPositionTransform once its obstacle is live. Update then waits until
 * the player passes that transform, arms a 1 s timer that sets the destroy mark, and calls destory
 * on the next frame after the mark.
 */
using UnityEngine;
using System.Collections;

public abstract class MonsterSkillBase : MHGameObject
{
    /// <summary>
    /// Values serve as indices into Monster.mMonsterSkill, so their order must match that list.
    /// </summary>
    public enum MonsterSkillType
    {
        FIREBALL = 0,
        ICE_WAVE,
        ROLLING_STONES,
        THUNDERBOLT,
        BEAR_BOX,
        BIG_EYE,
        BAT,
        DEVIL,
    }

    protected bool mIsStartAttack = false;
    protected bool mShouldDestroy = false;
    protected Transform mSkillPositionTransform;
	
    public void Update() {
        if (mShouldDestroy) {
            destory();
        }

        // Clearing mIsStartAttack makes the destroy timer start only once.
        if (mIsStartAttack && !GameController.SharedInstance.Player.IsDead && calculateIsPassedObstacle(mSkillPositionTransform)) {
            mIsStartAttack = false;
            
            TimerController.getInstance.addTimerTask(new TimerTask(gameObject, setDestroyMark, 1f));
        }
    }
	
    protected virtual IEnumerator warning() {
        yield return null;
    }

    public virtual void attack() {

    }

    public virtual void destory() {

    }
	
    protected bool calculateIsPassedObstacle(Transform _obstacle) {
        Transform _playerTransform = GameController.SharedInstance.Player.CachedTransform;
        if (!_playerTransform || !_obstacle) {
            return false;
        }

        Vector3 _playerPoistion = _playerTransform.position;
        Vector3 _obstaclePosition = _obstacle.position;

        // An obstacle at or behind the player counts as passed. With forward (0,0,1) and the
        // obstacle 1 unit behind, the dot product is -1, so it has been passed.
        float _direction = Vector3.Dot(_playerTransform.forward, _obstaclePosition - _playerPoistion);
        return _direction <= 0;
    }

    public void setDestroyMark(object _obj) {
        mShouldDestroy = true;
    }
}
