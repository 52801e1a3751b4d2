using System.Collections;

/// <summary>
/// One task of the player. The categories match the tables of the
/// player info: Day = everydayTask, Score = integralTask, Achievement = achieveTask,
/// Activity = activity.
/// </summary>
public class TaskInfo
{
	// 任务分类
	public enum Category
	{
		Day,
		Score,
		Achievement,
		Activity
	}

	/// <summary>
	/// Task type ids, the "Type" of a task row's Task in the config tables.
	/// </summary>
	public class Type
	{
		public const string oneType = "1";			// 累计金币
		public const string threeType = "3";		// 累计击败障碍
		public const string tenType = "10";			// 当日奔跑次数
		public const string seventeenType = "17";	// 单局积分
		public const string nineteenType = "19";	// 单局金币
		public const string twentyTowType = "22";	// 单局击败障碍
		public const string twenty_sixType = "26";	// 单局距离
		public const string thirty_fourType = "34";	// 单局金币
	}
}
