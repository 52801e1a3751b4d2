/// <summary>
/// Ids shared by the UI and the config tables.
/// </summary>
public class UIParameters
{
	// The boss's attack kinds: the ids in the AttackSequence of the boss level table.
	public enum bossAttackTypes
	{
		ICE_THORN,
		CALL,
		ROOLING_STONE,
		COLD_SP,
		FIRE_BALL,
		LEI_SP,
	}
}
