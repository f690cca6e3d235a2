using ShopeeSDK.Response.shopeeRenrafen;
using System.Collections.Generic;

namespace ShopeeSDK.Request.shopeeRenrafen
{
    /// <summary>
    /// 推送订单信息
    /// </summary>
    public class PushOrderInfoRequest : IShopeeRequest<PushOrderInfoResponse>
    {
        /// <summary>
        /// 数据
        /// </summary>
        public string Data { get; set; }

        /// <summary>
        /// 店铺Id
        /// </summary>
        public string ShopId { get; set; }

        /// <summary>
        /// 站点
        /// </summary>
        public string Site { get; set; }

        /// <summary>
        /// 店铺
        /// </summary>
        public string ShopName { get; set; }

        /// <summary>
        /// Api名称
        /// </summary>
        /// <returns></returns>
        public string GetApiName()
        {
            // A relative path; GetApiUrl gives no full address.
            return "/PushOrderInfo";
        }

        /// <summary>
        /// 完整的Api地址
        /// </summary>
        /// <returns></returns>
        public string GetApiUrl()
        {
            return "";
        }

        /// <summary>
        /// 请求参数集合
        /// </summary>
        /// <returns></returns>
        public IDictionary<string, string> GetParameters()
        {
            // Keys are camelCase and must match the receiving side. Data goes out as given; unlike
            // UpdateOrderInfoRequest, nothing is encrypted here.
            return new ShopeeDictionary() { { "data", Data }, { "shopId", ShopId }, { "site", Site }, { "shopName", ShopName } };
        }
    }
}
