// Stand-in for the Facebook SDK's AccessToken: the signed-in user's token.
namespace Facebook.Unity
{
	public class AccessToken
	{
		public static AccessToken CurrentAccessToken { get; internal set; }

		public string UserId { get; private set; }

		internal AccessToken(string szUserId)
		{
			UserId = szUserId;
		}
	}
}
