/// <summary>
/// State of the game camera; the menu's Play is taken only in gamplay.
/// </summary>
public enum CameraState
{
	gamplay,
}
