/*
 * Request for the "shop.status.get" command, whose only business parameter is the shop id field,
 * sent in the JSON body.
 */
using System.Collections.Generic;
using ELMSDK.Common;
using ELMSDK.Response;
using Renrafen.CommonUtil;

namespace ELMSDK.Request
{
    public class ShopStatusGetRequest : IELMRequest<ShopStatusGetResponse>
    {
        public string BaiduShopId;

        /// <summary>
        /// API名
        /// </summary>
        /// <returns></returns>
        public string GetApiName()
        {
            return "shop.status.get";
        }

        public string GetOrPost()
        {
            return "POST";
        }

        public System.Collections.Generic.IDictionary<string, object> GetParameters()
        {
            // A null shop id is removed by ELMClient.IgnoreNullParams, which leaves an empty JSON
            // object as the body.
            Dictionary<string, object> paramsDict = new Dictionary<string, object>
            {
                { "baidu_shop_id", BaiduShopId }
            };

            return paramsDict;
        }
    }
}
