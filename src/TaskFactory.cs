using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A task as TaskControl keeps it: its info (a TaskScoreInfo for the points tasks).
/// </summary>
public class MHTask
{
	public TaskInfo mTaskInfo;
}

/// <summary>
/// Makes the player's live tasks from the player info, and starts a new day.
/// </summary>
public class TaskFactory
{
	private static TaskFactory mInstance;

	public static TaskFactory getInstance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = new TaskFactory();
			}
			return mInstance;
		}
	}

	// 服务器登录返回的是否新的一天
	public bool mIsANewDay;

	// 当前的积分任务：integralTask的当前一组
	public List<MHTask> initCurrentScoreTasks()
	{
		List<MHTask> tasks = new List<MHTask>();
		Hashtable integralTask = PlayerInfoData.getInstance.mPlayerInfoNode.integralTask;
		if (integralTask != null)
		{
			TaskScoreInfo info = new TaskScoreInfo();
			info.TaskState = integralTask["Task"] as ArrayList;
			MHTask task = new MHTask();
			task.mTaskInfo = info;
			tasks.Add(task);
		}
		return tasks;
	}

	// 新的一天：当日的计数和每日任务清零
	public void resetDayTasks()
	{
		PlayerInfoData.getInstance.mPlayerInfoNode.todayRunTimes = "0";
		PlayerInfoData.getInstance.mPlayerInfoNode.todayHadGold = "0";
		PlayerInfoData.getInstance.mPlayerInfoNode.todayHadScore = "0";
		PlayerInfoData.getInstance.mPlayerInfoNode.todayMeter = "0";
		PlayerInfoData.getInstance.mPlayerInfoNode.todayUseProp = "0";
		PlayerInfoData.getInstance.mPlayerInfoNode.todayUseCharacterSkillUnDeath = "0";
		PlayerInfoData.getInstance.mPlayerInfoNode.todayUseWingSkillUnDeath = "0";
		foreach (Hashtable task in PlayerInfoData.getInstance.mPlayerInfoNode.everydayTask)
		{
			task["Goal"] = "0";
			task["isFinish"] = "0";
		}
		PlayerInfoData.getInstance.savePlayerInfo();
	}
}
