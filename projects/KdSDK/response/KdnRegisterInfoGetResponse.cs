/*
 * Registration lookup reply. It exposes a public list field whose entries each carry a business
 * id, an app key, a name and a mobile number.
 */
namespace KdSDK.response
{
    using KD.Api.Response;
    using System.Collections.Generic;

    public class KdnRegisterInfoGetResponse : KdResponse
    {
        public IList<RegisterInfo> response;
    }

    public class RegisterInfo
    {
        public string EBusinessID { get; set; }

        public string AppKey { get; set; }

        public string Name { get; set; }

        public string Mobile { get; set; }
    }
}
