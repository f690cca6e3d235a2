/*
 * Reply holding an integer message type and the next last-update string.
 */
namespace KdSDK.response
{
    using KD.Api.Response;

    public class SettleAccountsMessageResponse : KdResponse
    {
        public int MessageType { get; set; }

        public string LastUpdateTime { get; set; }
    }
}
