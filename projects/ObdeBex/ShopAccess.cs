using System.Collections.Generic;

namespace ObdeBex
{
    /// <summary>
    /// 本软件汇总服务的客户端：不带应用密钥，把请求发往汇总服务地址（其余同 DefaultClient）。
    /// </summary>
    public class RenrafenClient : DefaultClient
    {
        public RenrafenClient(string serverUrl, string format)
            : base(serverUrl, null, null, format)
        {
        }
    }
}

namespace ObdeBex.Request.Shop
{
    using ObdeBex.Response.Shop;

    /// <summary>
    /// 从汇总服务取店铺当前的授权信息（按店铺 id 与登录手机号）。
    /// </summary>
    public class ShopAccessInfoGetRequest : BaseRequest<ShopAccessInfoGetResponse>
    {
        public string KdtId { get; set; }

        public string BuyerPhone { get; set; }

        public override string GetApiName()
        {
            return "shop.access.info.get";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary parameters = new MDictionary();
            parameters.Add("kdtId", this.KdtId);
            parameters.Add("buyerPhone", this.BuyerPhone);
            if (this.BusinessParams != null)
            {
                parameters.AddAll(this.BusinessParams);
            }
            return parameters;
        }

        public override void Validate()
        {
        }
    }
}

namespace ObdeBex.Response.Shop
{
    /// <summary>
    /// 店铺授权信息：令牌、刷新令牌、到期时间与订购状态（WhiteName）。
    /// </summary>
    public class ShopAccessInfoGetResponse : MResponse
    {
        public string AccessToken { get; set; }

        public string RefreshToken { get; set; }

        public string ExpiresIn { get; set; }

        public string ExpireTime { get; set; }

        public string WhiteName { get; set; }

        public string ErrMsg { get; set; }
    }
}
