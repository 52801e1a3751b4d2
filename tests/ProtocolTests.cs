using System.IO;
using com.cysato.game.balala3d.protoc;
using ProtoBuf;
using Xunit;

public class ProtocolTests
{
	static byte[] write<T>(T message)
	{
		MemoryStream stream = new MemoryStream();
		Serializer.Serialize(stream, message);
		return stream.ToArray();
	}

	static T read<T>(byte[] data)
	{
		return Serializer.Deserialize<T>(new MemoryStream(data));
	}

	[Fact]
	public void HeaderRoundTripKeepsRequiredFieldsAndLeavesDefaultsOut()
	{
		Header header = new Header();
		header.access_key = "";
		header.role_id = 5001;
		header.channel = "2";
		byte[] data = write(header);

		// access_key is required, so even an empty one is on the wire (tag 1, length 0); is_new_day is not.
		Assert.Equal(new byte[] { 0x0A, 0x00 }, new byte[] { data[0], data[1] });
		Assert.DoesNotContain((byte)0x10, data);
		Header back = read<Header>(data);
		Assert.Equal("", back.access_key);
		Assert.Equal(5001, back.role_id);
		Assert.Equal("2", back.channel);
		Assert.False(back.is_new_day);
		Assert.Equal("", back.reqCode);
	}

	[Fact]
	public void UnknownTagSurvivesReadAndWrite()
	{
		// A newer writer adds tag 15, which ResultCode does not know.
		byte[] data = write(new ResultCode { code = 1000, msg = "ok" });
		ResultCode code = read<ResultCode>(data);
		byte[] withExtra = new byte[data.Length + 2];
		data.CopyTo(withExtra, 0);
		withExtra[data.Length] = 0x78;      // tag 15, varint
		withExtra[data.Length + 1] = 0x07;
		ResultCode extended = read<ResultCode>(withExtra);
		Assert.Equal(1000, extended.code);
		Assert.Equal(withExtra, write(extended));
		Assert.Equal(data, write(code));
	}
}
