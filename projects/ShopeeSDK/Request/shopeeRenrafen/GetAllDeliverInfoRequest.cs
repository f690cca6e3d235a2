/*
 * Requests all warehouse records through the relative path /GetAllDeliverInfo. It sends no
 * parameters, and GetApiUrl returns an empty string.
 */
using ShopeeSDK.Response.shopeeRenrafen;
using System.Collections.Generic;

namespace ShopeeSDK.Request.shopeeRenrafen
{
    /// <summary>
    /// 获取所有仓库信息
    /// </summary>
    public class GetAllDeliverInfoRequest : IShopeeRequest<GetAllDeliverInfoResponse>
    {
        /// <summary>
        /// 获取api方法
        /// </summary>
        /// <returns></returns>
        public string GetApiName()
        {
            return "/GetAllDeliverInfo";
        }

        /// <summary>
        /// 获取完整的请求地址
        /// </summary>
        /// <returns></returns>
        public string GetApiUrl()
        {
            return "";
        }

        /// <summary>
        /// 请求参数
        /// </summary>
        /// <returns></returns>
        public IDictionary<string, string> GetParameters()
        {
            // A new, empty map is returned on each call rather than null, so a caller can iterate
            // it directly.
            var dic = new ShopeeDictionary();
            return dic;
        }
    }
}
