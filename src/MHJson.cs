using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using MiniJSON;

/// <summary>
/// JSON in the game's own shapes: an object is a Hashtable, an array an ArrayList.
/// Reading hands on to MiniJSON; writing is done by System.Text.Json.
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
		MemoryStream stream = new MemoryStream();
		using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
		{
			write(writer, obj);
		}
		return Encoding.UTF8.GetString(stream.ToArray());
	}

	private static void write(Utf8JsonWriter w, object obj)
	{
		if (obj == null)
		{
			w.WriteNullValue();
		}
		else if (obj is string)
		{
			w.WriteStringValue((string)obj);
		}
		else if (obj is bool)
		{
			w.WriteBooleanValue((bool)obj);
		}
		else if (obj is IDictionary)
		{
			w.WriteStartObject();
			foreach (DictionaryEntry de in (IDictionary)obj)
			{
				w.WritePropertyName(de.Key.ToString());
				write(w, de.Value);
			}
			w.WriteEndObject();
		}
		else if (obj is IList)
		{
			w.WriteStartArray();
			foreach (object item in (IList)obj)
			{
				write(w, item);
			}
			w.WriteEndArray();
		}
		else if (obj is int || obj is long || obj is short || obj is byte || obj is uint || obj is ulong || obj is float || obj is double || obj is decimal)
		{
			w.WriteRawValue(Convert.ToString(obj, CultureInfo.InvariantCulture));
		}
		else
		{
			w.WriteStringValue(obj.ToString());
		}
	}
}
