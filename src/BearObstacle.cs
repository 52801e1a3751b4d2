using UnityEngine;

/// <summary>
/// The bear of the boss's bear box: it waits until the runner comes near, then plays its attack.
/// </summary>
public class BearObstacle : MonoBehaviour
{
	public void OnPlayerEnteredPreviousTrackPiece()
	{
		if (animation != null)
		{
			animation.Play();
		}
	}
}
