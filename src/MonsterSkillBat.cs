/*
 * Skill with no behaviour of its own; it keeps the base class's empty attack and destory.
 */
using UnityEngine;

public class MonsterSkillBat : MonsterSkillBase
{
	
}
