using UnityEngine;

/// <summary>
/// Base of the game's views and boss parts: a MonoBehaviour that keeps its transform at hand.
/// </summary>
public class MHGameObject : MonoBehaviour
{
	private Transform mTransform;

	public Transform getTransform
	{
		get
		{
			if (mTransform == null)
			{
				mTransform = transform;
			}
			return mTransform;
		}
	}
}
