/*
 * A plain holder for a token, a Uin number and an app OAuth ID and key.
 */
namespace SmsSdk
{
	public class VDToken
	{

		public string Token {get;set;}

		public long Uin {get;set;}

		public string AppOAuthID {get;set;}

		public string AppOAuthkey {get;set;}

	}
}
