/*
 * Builds the signed parameters for "pdd.open.waybill.type.report", which sends a list of order
 * numbers together with a waybill type code. Unlike the sibling requests, it hands the timestamp
 * and signature to PDDUtil and returns the same dictionary that was signed, with "sign" appended
 * afterwards.
 */
using System.Collections.Generic;
using OBLALIA.Response;
using OBLALIA.Util;
using Newtonsoft.Json;

namespace OBLALIA.Request
{
   public class PddOpenWaybillTypeReportRequest:IPDDRequest<PddOpenWaybillTypeReportResponse>
    {
        /**
         * 订单号列表
        */

        public IList<string> order_sn_list { get; set; }
        /**
         *有问题的面单类型
        */

        public int waybill_type { get; set; }

        public string GetMethod()
        {
            return "POST";
        }

        public string GetApiName()
        {
            return "pdd.open.waybill.type.report";
        }

        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            string timestamp = PDDUtil.ConvertDateTimeInt();
            IDictionary<string, string> publicparams = GetBusinessParams(timestamp, token, appkey);
            // 排序
            string sign = PDDUtil.Sign(publicparams, appsecret);
            // The signature is computed before "sign" is added, so it covers only the common and
            // business fields.
            publicparams.Add("sign", sign);

            return publicparams;
        }

        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            PDDDictionary dict = new PDDDictionary();
            dict.Add("access_token", token);
            dict.Add("type", GetApiName());
            dict.Add("data_type", "JSON");
            dict.Add("client_id", appkey);
            dict.Add("timestamp", timeStamp);
            // JsonConvert turns the list into a JSON array string such as ["a","b"]; a null list
            // becomes the text "null".
            dict.Add("order_sn_list", Newtonsoft.Json.JsonConvert.SerializeObject(order_sn_list));
            dict.Add("waybill_type", waybill_type);
            return dict;
        }
    }
}
