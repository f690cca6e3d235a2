using Newtonsoft.Json;

namespace OBLALIA.Response
{
    /// <summary>
    /// PddDdkOauthGoodsSearchResponse.
    /// </summary>
    public class PddDdkOauthGoodsSearchResponse: PDDResponse
    {
    }

   
}
