using UnityEngine;

/// <summary>
/// The camera behind the runner; a boss skill may shake it.
/// </summary>
public class GameCamera : MonoBehaviour
{
	public static GameCamera SharedInstance;

	// Size of a shake of strength 1.
	public const float mSHAKE_SCALE = 0.1f;

	[HideInInspector]
	public CameraState cameraState = CameraState.gamplay;
	// Where the camera sits, seen from the runner.
	public Vector3 mOffset = new Vector3(0f, 3f, -6f);

	private float mShakeTime;
	private Vector3 mShakeStrength;

	void Awake()
	{
		SharedInstance = this;
	}

	void LateUpdate()
	{
		if (GamePlayer.SharedInstance == null)
		{
			return;
		}
		Vector3 position = GamePlayer.SharedInstance.CurrentPosition + GamePlayer.SharedInstance.CachedTransform.rotation * mOffset;
		if (mShakeTime > 0f)
		{
			mShakeTime -= Time.deltaTime;
			position += new Vector3(Random.Range(-1f, 1f) * mShakeStrength.x, Random.Range(-1f, 1f) * mShakeStrength.y, Random.Range(-1f, 1f) * mShakeStrength.z);
		}
		transform.position = position;
	}

	/// <summary>
	/// Shakes the camera for _time seconds, with a strength on each axis.
	/// </summary>
	public void Shake(float _time, int _x, int _y, int _z)
	{
		mShakeTime = _time;
		mShakeStrength = new Vector3(_x, _y, _z) * mSHAKE_SCALE;
	}
}
