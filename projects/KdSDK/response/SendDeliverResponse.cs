/*
 * Reply to the 8302 request: a success flag plus a reason.
 */
namespace KdSDK.response
{
    using KD.Api.Response;

    public class SendDeliverResponse : KdResponse
    {
        public bool Success { get; set; }

        public string Reason { get; set; }
    }
}
