using UnityEngine;

/// <summary>
/// The devil the boss calls down: it lands when the runner comes onto its piece of track.
/// </summary>
public class DevilLandObstacle : MonoBehaviour
{
	public void OnPlayerEnteredTrackPiece()
	{
		if (animation != null)
		{
			animation.Play();
		}
	}
}
