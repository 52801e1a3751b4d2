using UnityEngine;

/// <summary>
/// Time that does not stop with Time.timeScale, for countdowns that run while the game is paused.
/// </summary>
public class Realtime
{
	// Unscaled length of the last frame, in seconds.
	public static float deltaTime
	{
		get { return Time.unscaledDeltaTime; }
	}
}
