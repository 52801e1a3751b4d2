/*
 * Boss skill that shows a warning marker 10 units ahead of the boss along the player's forward, at
 * the player's height, and keeps it there every frame. After 3 s it spawns a devil obstacle from
 * the Enemies pool at the marker, activates it half a second later, and gives its transform to the
 * base class. The base class then arms destruction once the player passes the obstacle. destory
 * returns the obstacle to the pool and removes the marker and the skill object.
 */
using UnityEngine;
using System.Collections;

public class MonsterSKillDevil : MonsterSkillBase
{
    public GameObject mDevil;
    private GameObject mDevilObj;

    public GameObject mWarningEffect;
    private GameObject mGameEffectObj;

    /// <summary>
    /// Hides the base Update, so it calls that method explicitly to keep the pass check and destroy
    /// mark working.
    /// </summary>
    void Update()
    {
        base.Update();

        if (mGameEffectObj != null)
        {
            Vector3 _targetPosition = GameController.SharedInstance.mMonster.transform.position + GamePlayer.SharedInstance.CachedTransform.forward * 10f;
            _targetPosition.y = GamePlayer.SharedInstance.CurrentPosition.y;
            mGameEffectObj.transform.position = _targetPosition;
        }
    }

    public override void attack()
    {
        // The marker check makes repeated calls during a running attack do nothing.
        if (mWarningEffect && mGameEffectObj == null)
        {
            StartCoroutine(warning());
        }
    }

    protected override IEnumerator warning()
    {
        mGameEffectObj = MHWidget.Instantiate(mWarningEffect.gameObject, getTransform.position, Quaternion.Euler(0f, 0f, 0f)) as GameObject;

        Vector3 _targetPosition = GameController.SharedInstance.mMonster.transform.position + GamePlayer.SharedInstance.CachedTransform.forward * 10f;
        _targetPosition.y = GamePlayer.SharedInstance.CurrentPosition.y;
        mGameEffectObj.transform.position = _targetPosition;

        yield return new WaitForSeconds(3f);

        StartCoroutine(startAttack());
    }

    private IEnumerator startAttack()
    {
        if (GamePlayer.SharedInstance.IsDead)
        {
            yield break;
        }

        if (mGameEffectObj)
        {
            NGUITools.SetActive(mGameEffectObj, false);
        }

        if (mDevil && GamePlayer.SharedInstance)
        {
            // Spawned once and reused by later calls.
            if (mDevilObj == null)
            {
                mDevilObj = PoolManager.Pools["Enemies"].Spawn(mDevil.transform).gameObject;
            }

            mDevilObj.transform.eulerAngles = GameController.SharedInstance.mMonster.transform.eulerAngles;
            mDevilObj.transform.position = mGameEffectObj.transform.position;

            AudioManager.SharedInstance.PlayFX(AudioManager.BllEffects.bll_boss_useskill, 1f, 1f);
            
            yield return new WaitForSeconds(0.5f);

            if (mDevilObj != null)
            {
                mDevilObj.GetComponent<DevilLandObstacle>().OnPlayerEnteredTrackPiece();
            }

            // Set last, so the pass check only begins once the obstacle has been activated.
            mIsStartAttack = true;
            mSkillPositionTransform = mDevilObj.transform;
        }
    }

    public override void destory()
    {
        if (mDevilObj != null)
        {
            PoolManager.Pools["Enemies"].Despawn(mDevilObj.transform);
            mDevilObj = null;
        }

        if (mGameEffectObj)
        {
            Object.Destroy(mGameEffectObj);
            mGameEffectObj = null;
        }

        Object.Destroy(gameObject);
    }
}
