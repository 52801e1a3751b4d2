using System;
using System.IO;
using System.Reflection;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// Small helpers: protobuf and JSON coding, countdown text, level-up cost, obstacle score and a debug dump.
/// </summary>
public class MHTool
{
	public static byte[] protobufEncode<T>(T obj)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, obj);
			return stream.ToArray();
		}
	}

	public static T protobufDecode<T>(byte[] data)
	{
		using (MemoryStream stream = new MemoryStream(data))
		{
			return Serializer.Deserialize<T>(stream);
		}
	}

	// 对象为Hashtable，数组为ArrayList
	public static object jsonDecode(string json)
	{
		return MHJson.jsonDecode(json);
	}

	/// <summary>
	/// Milliseconds left as "HH:MM:SS", e.g. 3599000 gives "00:59:59". Hours go past 99 if need be.
	/// </summary>
	public static string remainTime(long milliseconds)
	{
		long seconds = Math.Max(0L, milliseconds / 1000L);
		return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / 3600L, seconds / 60L % 60L, seconds % 60L);
	}

	/// <summary>
	/// Gold to reach the given level: the basic cost, plus the weight for every level above the first.
	/// For example basic 500 and weight 100 give 600 for level 2 and 3400 for level 30.
	/// </summary>
	public static int lvUpGold(int level, float weight, float basic)
	{
		return Mathf.RoundToInt(basic + weight * (level - 1));
	}

	/// <summary>
	/// Score of one obstacle broken: the weapon's score, raised by level / weight as the other level
	/// bonuses are (level 10 with weight 50 adds 20%). A weight of 0 or less adds nothing.
	/// </summary>
	public static int obstacleScore(int weaponScoreAdd, int level, int weight)
	{
		if (weight <= 0)
		{
			return weaponScoreAdd;
		}
		return (int)(weaponScoreAdd * (1f + (float)level / weight));
	}

	/// <summary>
	/// Logs the public fields and properties of an object, one line each.
	/// </summary>
	public static void printObject(object obj)
	{
		if (obj == null)
		{
			Debug.Log("null");
			return;
		}
		Type type = obj.GetType();
		Debug.Log(type.Name + ":");
		foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Debug.Log("  " + field.Name + " = " + field.GetValue(obj));
		}
		foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
		{
			if (property.CanRead && property.GetIndexParameters().Length == 0)
			{
				Debug.Log("  " + property.Name + " = " + property.GetValue(obj, null));
			}
		}
	}
}
