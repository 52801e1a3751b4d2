/// <summary>
/// The steps of the menu tutorial (Step7 to Step11, after the run's own steps) and the parts of each step.
/// </summary>
public class Tutorial
{
	public enum TutorialStep
	{
		Step7 = 7,
		Step8 = 8,
		Step9 = 9,
		Step10 = 10,
		Step11 = 11,
	}

	public enum TutorialItemStep
	{
		ItemStep0,
		ItemStep1,
		ItemStep2,
	}
}
