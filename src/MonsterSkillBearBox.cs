/*
 * Boss skill that tracks a warning marker 10 units ahead of the boss at the player's height. After
 * 3 s it spawns a bear obstacle from the Enemies pool there, and activates it half a second later.
 * It then hands the obstacle to the base class so destruction is armed once the player passes it.
 * destory returns the bear to the pool and removes the marker and the skill object.
 */
using UnityEngine;
using System.Collections;

public class MonsterSkillBearBox : MonsterSkillBase
{
    public GameObject mBear;
    private GameObject mBearObj;

    public GameObject mWarningEffect;
    private GameObject mGameEffectObj;

    /// <summary>
    /// Calls the hidden base Update so the pass check and destroy mark still run.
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
        // The marker check prevents a second warning while one attack is already running.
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

        if (mBear && GamePlayer.SharedInstance)
        {
            if (mBearObj == null)
            {
                // Spawned once and reused by later calls.
                mBearObj = PoolManager.Pools["Enemies"].Spawn(mBear.transform).gameObject;
            }

            mBearObj.transform.eulerAngles = GameController.SharedInstance.mMonster.transform.eulerAngles;
            mBearObj.transform.position = mGameEffectObj.transform.position;

            AudioManager.SharedInstance.PlayFX(AudioManager.BllEffects.bll_boss_useskill, 1f, 1f);

            yield return new WaitForSeconds(0.5f);

            if (mBearObj != null)
            {
                mBearObj.GetComponent<BearObstacle>().OnPlayerEnteredPreviousTrackPiece();
            }

            // Set only after activation, so the pass check starts once the bear is live.
            mIsStartAttack = true;
            mSkillPositionTransform = mBearObj.transform;
        }
    }

    public override void destory()
    {
        if (mBearObj != null)
        {
            PoolManager.Pools["Enemies"].Despawn(mBearObj.transform);
            mBearObj = null;
        }

        if (mGameEffectObj)
        {
            Object.Destroy(mGameEffectObj);
            mGameEffectObj = null;
        }

        // Destroys the skill object last, after the pooled bear and the marker are released.
        Object.Destroy(gameObject);
    }
}
