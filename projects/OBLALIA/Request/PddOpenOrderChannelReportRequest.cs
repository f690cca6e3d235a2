/*
 * Builds parameters that report which channel a list of orders came through. The timestamp and the
 * signature come from PDDUtil. Unlike the other requests, it builds a single dictionary, signs it,
 * and then adds "sign" to that same dictionary.
 */
using System.Collections.Generic;
using OBLALIA.Response;
using Newtonsoft.Json;
using OBLALIA.Util;

namespace OBLALIA.Request
{
    public class PddOpenOrderChannelReportRequest : IPDDRequest<PddOpenOrderChannelReportResponse>
    {

        /// <summary>
        /// 订单列表，上限100个。例如：["150902223590218548","151020052067698458"]
        /// </summary>
        public IList<string> order_sn_list { get; set; }

        /// <summary>
        /// 订单渠道集合（1:赚客＋商品浮层、2：赚客＋订单详情页、3：赚客＋物流详情、4：验货炸图）
        /// </summary>
        public int order_channel { get; set; }

        public string GetMethod()
        {
            return "POST";
        }

        public string GetApiName()
        {
            return "pdd.open.order.channel.report";
        }

        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            string timeStamp = PDDUtil.ConvertDateTimeInt();
            IDictionary<string, string> businessParams = GetBusinessParams(timeStamp, token, appkey);
            string sign = PDDUtil.Sign(businessParams, appsecret);
            // The sign entry is added only after PDDUtil.Sign has run, so it is not one of the
            // signed inputs.
            businessParams.Add("sign", sign);
            return businessParams;
        }


        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            // order_sn_list is sent as a JSON array string, such as ["1","2"]. A null list
            // serializes to the text "null". order_channel is an int added through PDDDictionary's
            // Add.
            return new PDDDictionary { { "access_token", token }, { "type", GetApiName() }, { "data_type", "JSON" }, { "client_id", appkey }, { "timestamp", timeStamp }, { "order_sn_list", JsonConvert.SerializeObject(order_sn_list) }, { "order_channel", order_channel } };
        }

    }
}
