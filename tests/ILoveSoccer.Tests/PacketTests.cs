using LitJson;
using Xunit;

public class PacketTests
{
	// an answer's key is read into the packet's parameters, in the order the server sends them
	[Fact]
	public void LoginPacketReadsItsKey()
	{
		JsonData json = JsonMapper.ToObject("{\"Message\":1000000,\"Login\":[\"acc01\",\"KEY9\"]}");
		CLogin cLogin = new CLogin(json);
		// param holds the Login array's strings in the order sent, without the Message number.
		Assert.Equal(new string[] { "acc01", "KEY9" }, cLogin.param);
		Assert.True(ILSGlobal.JsonDataContainsKey(json, "Login"));
		Assert.False(ILSGlobal.JsonDataContainsKey(json, "ClubInfo"));
	}
}
