/*
 * Reply to the 8301 request: a success flag plus a reason.
 */
namespace KdSDK.response
{
    using KD.Api.Response;

    public class BuyOrderResponse : KdResponse
    {
        public bool Success { get; set; }

        public string Reason { get; set; }
    }
}
