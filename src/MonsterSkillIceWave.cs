/// <summary>
/// A boss skill with no behaviour of its own beyond MonsterSkillBase.
/// </summary>
public class MonsterSkillIceWave : MonsterSkillBase {
	public MonsterSkillIceWave(){
	}
}
