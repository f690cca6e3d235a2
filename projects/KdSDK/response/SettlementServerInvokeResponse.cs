/*
 * Reply to the 8303 request: a success flag plus a reason.
 */
namespace KdSDK.response
{
    using KD.Api.Response;

    public class SettlementServerInvokeResponse : KdResponse
    {
        public bool Success { get; set; }

        public string Reason { get; set; }
    }
}
