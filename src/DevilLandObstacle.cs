using UnityEngine;

/// <summary>
/// The devil the boss calls down: it lands when the runner comes onto its piece of track.
/// </summary>
public class DevilLandObstacle : MonoBehaviour
{
	[HideInInspector]
	public bool mIsLanded;

	public void OnPlayerEnteredTrackPiece()
	{
		mIsLanded = true;
		if (animation != null)
		{
			animation.Play();
		}
	}
}
