/*
 * Moves task progress for one task type across all four task categories, then saves the player
 * info once if any task moved. Config rows in UIDataControl supply each task's Type and target
 * Number. The player's states in PlayerInfoData hold Goal and isFinish, and these are changed in
 * place. init must run after login so that a new day's reset happens before the points tasks are
 * read again.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Moves the player's tasks. A task's type is the "Type" of its table row's Task; it finishes
/// (isFinish "1") when its Goal reaches the row's Task "Number". isFinish "2" is claimed.
/// </summary>
public class TaskControl
{
	private static TaskControl mInstance;

	public static TaskControl getInstance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = new TaskControl();
			}
			return mInstance;
		}
	}

	// 这些任务传入的是一次的增量，其他任务传入的是当前总数或单局成绩
	private static readonly string[] mDeltaTypes = { "Day_2", "Day_40", "Day_48", "Achievement_40", "Achievement_45", "Score_40" };

	public List<MHTask> mCurrentScoreTasks;

	private TaskControl()
	{
		mCurrentScoreTasks = TaskFactory.getInstance.initCurrentScoreTasks();
	}

	// 登录后调用：新的一天先清零每日任务
	public void init()
	{
		if (TaskFactory.getInstance.mIsANewDay)
		{
			TaskFactory.getInstance.resetDayTasks();
		}
		mCurrentScoreTasks = TaskFactory.getInstance.initCurrentScoreTasks();
	}

	public void updateTask(TaskInfo.Category _category, string _typeId, int _value)
	{
		// The key joins the enum name and the type id. For example, Day with "2" gives "Day_2",
		// which adds each call's value to Goal; Day with "10" gives "Day_10", which keeps the
		// larger of Goal and the value.
		bool isDelta = Array.IndexOf(mDeltaTypes, _category + "_" + _typeId) >= 0;
		bool changed = false;
		// A copy of the struct, but its tables are the player's own.
		UIInfo.PlayerInfoNode info = PlayerInfoData.getInstance.mPlayerInfoNode;
		switch (_category)
		{
		case TaskInfo.Category.Day:
			foreach (Hashtable state in info.everydayTask)
			{
				// An Id with no config row gives a null task, so moveTask skips that state.
				Hashtable row = UIDataControl.getInstance.mEverydayTaskTable[state["Id"].ToString()] as Hashtable;
				changed |= moveTask(state, row == null ? null : row["Task"] as Hashtable, _typeId, _value, isDelta);
			}
			break;
		case TaskInfo.Category.Achievement:
			foreach (DictionaryEntry de in info.achieveTask)
			{
				Hashtable row = UIDataControl.getInstance.mAchieveTaskTable[de.Key.ToString()] as Hashtable;
				changed |= moveTask(de.Value as Hashtable, row == null ? null : row["Task"] as Hashtable, _typeId, _value, isDelta);
			}
			break;
		case TaskInfo.Category.Score:
			Hashtable set = UIDataControl.getInstance.mIntegralTaskTable[info.integralTask["Id"].ToString()] as Hashtable;
			if (set != null)
			{
				ArrayList tasks = set["Task"] as ArrayList;
				ArrayList states = info.integralTask["Task"] as ArrayList;
				// Config tasks and player states are paired by index; the loop stops at the
				// shorter list.
				for (int i = 0; i < tasks.Count && i < states.Count; i++)
				{
					changed |= moveTask(states[i] as Hashtable, tasks[i] as Hashtable, _typeId, _value, isDelta);
				}
			}
			break;
		case TaskInfo.Category.Activity:
			foreach (Hashtable row in UIDataControl.getInstance.mRunPartyArray)
			{
				// A row with no player state gives null and is skipped.
				changed |= moveTask(info.activity[row["Id"].ToString()] as Hashtable, row["Task"] as Hashtable, _typeId, _value, isDelta);
			}
			break;
		}
		if (changed)
		{
			PlayerInfoData.getInstance.savePlayerInfo();
		}
	}

	// 进行中（isFinish "0"）且类型相同的任务：设置进度，达到数量即完成
	private bool moveTask(Hashtable _state, Hashtable _task, string _typeId, int _value, bool _isDelta)
	{
		// Only in-progress tasks of the matching type move; finished or claimed ones stay as they
		// are.
		if (_state == null || _task == null || !_typeId.Equals(_task["Type"].ToString()) || !_state["isFinish"].ToString().Equals("0"))
		{
			return false;
		}
		int number = int.Parse(_task["Number"].ToString());
		int goal = int.Parse(_state["Goal"].ToString());
		// Worked example: Number 500, Goal "300". A delta of 250 gives 550, capped to 500 and
		// finished. A non-delta value of 200 keeps 300, yet still returns true.
		goal = _isDelta ? goal + _value : Math.Max(goal, _value);
		if (goal >= number)
		{
			goal = number;
			_state["isFinish"] = "1";
		}
		_state["Goal"] = goal.ToString();
		return true;
	}
}
