/*
 * Builds a GET call that asks for a buyer's service status by buyer open id. Both maps hold that
 * id as the same string with no parsing, so the object map cannot fail on its content.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using KSSDK.Response;
using KSSDK.Common;


namespace KSSDK.Request
{
    public class OpenServiceMarketBuyerServiceInfoRequest : IKSRequest<OpenServiceMarketBuyerServiceInfoResponse>
    {
        /// <summary>
        /// 买家openId
        /// </summary>
        public string buyerOpenId;

        public string GetApiName()
        {
            return "/open/service/market/buyer/service/info";
        }

        public string GetMethod()
        {
            return "open.service.market.buyer.service.info";
        }

        public string GetOrPost()
        {
            return "GET";
        }

        public IDictionary<string, string> GetParameters()
        {
            var parameters = new KSDictionary();
            parameters.Add("buyerOpenId", this.buyerOpenId);
            return parameters;
        }

        public IDictionary<string, object> GetParametersForObj()
        {
            var parameters = new Dictionary<string, object>();
            // The open id stays text in the object map too, unlike the numeric order ids in the
            // seller-order requests.
            parameters.Add("buyerOpenId", this.buyerOpenId);
            return parameters;
        }
    }
}
