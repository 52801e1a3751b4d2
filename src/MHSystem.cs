using UnityEngine;

/// <summary>
/// Screen scales against the design screen of the UI (720 x 1280, portrait).
/// </summary>
public class MHSystem
{
	public const float mDESIGN_WIDTH = 720f;
	public const float mDESIGN_HEIGHT = 1280f;

	public static float getWScale()
	{
		return Screen.width / mDESIGN_WIDTH;
	}

	public static float getHScale()
	{
		return Screen.height / mDESIGN_HEIGHT;
	}

	// Width-to-height ratio of the screen against the design's: above 1 on a wider screen.
	public static float getWHScale()
	{
		return getWScale() / getHScale();
	}
}
