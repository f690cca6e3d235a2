/*
 * Reads the token-create reply, whose data carries the access and refresh tokens, expires_in as a
 * long, the scope, and the shop's id and name.
 */
namespace JALDATRO.Response
{
    public class TokenCreateResponse:Common.MELLEDORResponse
    {
        public TokenCreateData data { get; set; }
    }
    public class TokenCreateData
    {
        public string access_token { get; set; }
        public long expires_in { get; set; }
        public string scope { get; set; }
        public long shop_id { get; set; }
        public string shop_name { get; set; }
        public string refresh_token { get; set; }
    }
}
