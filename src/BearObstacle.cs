using UnityEngine;

/// <summary>
/// The bear of the boss's bear box: it waits until the runner comes near, then plays its attack.
/// </summary>
public class BearObstacle : MonoBehaviour
{
	[HideInInspector]
	public bool mIsAwake;

	public void OnPlayerEnteredPreviousTrackPiece()
	{
		mIsAwake = true;
		if (animation != null)
		{
			animation.Play();
		}
	}
}
