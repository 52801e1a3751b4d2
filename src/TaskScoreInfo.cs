using System.Collections;

/// <summary>
/// The current points task set. TaskState is the player's own Task list of integralTask
/// (the same Hashtables), so a change through either one changes both.
/// </summary>
public class TaskScoreInfo : TaskInfo
{
	public ArrayList TaskState;
}
