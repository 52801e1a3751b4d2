using System.Collections;
using System.Collections.Generic;
using MiniJSON;

/// <summary>
/// JSON in the game's own shapes: an object is a Hashtable, an array an ArrayList.
/// Reading and writing hand on to MiniJSON.
/// </summary>
public class MHJson
{
	// 解析：对象为Hashtable，数组为ArrayList，整数为int（超出为long），其他数字为double
	public static object jsonDecode(string json)
	{
		return toObject(Json.Deserialize(json));
	}

	// MiniJSON's dictionaries, lists and longs in the game's shapes.
	private static object toObject(object value)
	{
		if (value is Dictionary<string, object>)
		{
			Hashtable table = new Hashtable();
			foreach (KeyValuePair<string, object> p in (Dictionary<string, object>)value)
			{
				table[p.Key] = toObject(p.Value);
			}
			return table;
		}
		if (value is List<object>)
		{
			ArrayList list = new ArrayList();
			foreach (object item in (List<object>)value)
			{
				list.Add(toObject(item));
			}
			return list;
		}
		if (value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue)
		{
			return (int)(long)value;
		}
		return value;
	}

	// 编码：Hashtable/IDictionary、ArrayList/IList、字符串、数字、布尔、null
	public static string jsonEncode(object obj)
	{
		return Json.Serialize(obj);
	}
}
