/*
 * Reply to the 1801 request: a success flag plus a reason.
 */
namespace KdSDK.response
{
    using KD.Api.Response;

    public class SettlementApiInvokeResponse : KdResponse
    {
        public bool Success { get; set; }

        public string Reason { get; set; }
    }
}
