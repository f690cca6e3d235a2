/*
 * Reads the token-refresh reply. Its data has the same fields as TokenCreateData but lives in a
 * separate class, so a change to one must be made to the other on its own.
 */
namespace JALDATRO.Response
{
    public class TokenRefreshResponse:Common.MELLEDORResponse
    {
        public TokenRefreshData data { get; set; }
    }
    public class TokenRefreshData
    {
        public string access_token { get; set; }
        public long expires_in { get; set; }
        public string scope { get; set; }
        public long shop_id { get; set; }
        public string shop_name { get; set; }
        public string refresh_token { get; set; }
    }
}
