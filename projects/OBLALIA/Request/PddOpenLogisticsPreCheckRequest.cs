/*
 * Builds the form parameters for a logistics pre-check of one order. The common fields and the
 * three order fields go into one dictionary, PDDUtil signs that dictionary with the app secret,
 * and the signature is added to it as "sign".
 */
using OBLALIA.Util;
using System.Collections.Generic;
using System.Web;

namespace OBLALIA.Request
{
    /// <summary>
    /// 本接口用于物流公司通过订单号及对应物流类型，查看是否能打印或获取电子面单信息。
    /// </summary>
    public class PddOpenLogisticsPreCheckRequest : IPDDRequest<OBLALIA.Response.PddOpenLogisticsPreCheckResponse>
    {
        /// <summary>
        /// 订单编号
        /// </summary>
        public string order_sn { get; set; }

        /// <summary>
        /// 物流服务方编码 请调用pdd.logistics.companies.get接口，获取对应的物流编码
        /// </summary>
        public string ship_code { get; set; }

        /// <summary>
        /// 物流单号，打印N联单时可以传入相同而不同联号的物流单号
        /// </summary>
        public string tracking_number { get; set; }

        public string GetApiName()
        {
            return "pdd.open.logistics.pre.check";
        }

        public string GetMethod()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            PDDDictionary paramters = new PDDDictionary();
            paramters.Add("access_token", token);
            paramters.Add("type", GetApiName());
            paramters.Add("data_type", "JSON");
            paramters.Add("client_id", appkey);
            // PDDUtil.ConvertDateTimeInt is called with no argument, so it takes the time itself.
            paramters.Add("timestamp", PDDUtil.ConvertDateTimeInt());//系统时间戳
            paramters.Add("order_sn", order_sn);
            paramters.Add("ship_code", ship_code);
            paramters.Add("tracking_number", tracking_number);
            //sign=md5(
            //appsecret+”access_token”+
            //{access_token 的值}+...内容省略...
            //+”type”+{type 的值}+
            //appsecret)
            //32 位小写 MD5
            //【实际的 MD5 算法是大写加密，这边文档有误】
            var hashSign = PDDUtil.Sign(paramters, appsecret);
            // Added only after PDDUtil.Sign has read the dictionary, so sign is not part of its
            // own input and the result is the signed set plus sign.
            paramters.Add("sign", hashSign);

            return paramters;
        }
    }
}
