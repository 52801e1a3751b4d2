/// <summary>
/// A pickup on the track; the HUD names its kinds when one is picked up.
/// </summary>
public class BonusItem
{
	public enum BonusItemType
	{
		Boost,
		DrugBundle,
		MegaCoin,
		ScoreBonus,
		Poof,
		Vacuum,
		AngelWingPiece,
		DevilWingPiece,
	}
}
