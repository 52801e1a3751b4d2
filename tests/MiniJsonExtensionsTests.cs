/*
 * Writes values with toJson and reads them back with dictionaryFromJson or listFromJson; integers
 * come back as long, and a root of the other kind throws InvalidCastException.
 */
using System;
using System.Collections.Generic;
using Xunit;

public class MiniJsonExtensionsTests
{
	[Fact]
	public void DictionaryWrittenAndReadBack()
	{
		Dictionary<string, object> data = new Dictionary<string, object>();
		data["name"] = "金币不足";
		data["score"] = 1200;
		data["items"] = new List<object> { "a", 2 };
		Dictionary<string, object> back = data.toJson().dictionaryFromJson();
		Assert.Equal("金币不足", back["name"]);
		// 1200 goes in as an int but reads back as a long, so the expected value must be 1200L.
		Assert.Equal(1200L, back["score"]);
		Assert.Equal(new List<object> { "a", 2L }, back["items"]);
	}

	[Fact]
	public void ListFromJsonAndWrongRoot()
	{
		List<object> list = "[1, 2.5, true, null]".listFromJson();
		Assert.Equal(new List<object> { 1L, 2.5, true, null }, list);
		Assert.Throws<InvalidCastException>(() => "[1]".dictionaryFromJson());
		Assert.Throws<InvalidCastException>(() => "{}".listFromJson());
	}
}
