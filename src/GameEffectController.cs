using UnityEngine;

/// <summary>
/// An effect (particles and the like) under one object: play() shows it with all its parts, stop() hides it.
/// </summary>
public class GameEffectController : MonoBehaviour
{
	public void play()
	{
		// The parts are switched off and on again, so an effect that is already showing starts over.
		foreach (Transform child in transform)
		{
			child.gameObject.SetActive(false);
			child.gameObject.SetActive(true);
		}
		gameObject.SetActive(true);
	}

	public void stop()
	{
		gameObject.SetActive(false);
	}
}
