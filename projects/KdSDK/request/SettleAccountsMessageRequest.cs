/*
 * Sends a user id and a last-update time exactly as given, with no signature or password. The
 * reply returns a message type and a newer last-update time.
 */
namespace KdSDK.request
{
    using KD.Api.Request;
    using KD.Api;
    using KdSDK.response;
    using System.Collections.Generic;

    public class SettleAccountsMessageRequest : IKdRequest<SettleAccountsMessageResponse>
    {
        public string UserId { get; set; }

        public string LastUpdateTime { get; set; }

        public string GetApiName()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters()
        {
            KdDictionary ps = new KdDictionary();
            ps.Add("userId", this.UserId);
            // No date format is applied, so the caller supplies the string in whatever form the
            // service expects.
            ps.Add("lastUpdateTime", this.LastUpdateTime);
            return ps;
        }
    }
}
