/*
 * Sends a GET request with three parameters. "data" is a JSON string built from mall_id and type.
 * The second comes from PDDUtil.GetSszgpassword. The third is a signature that PDDUtil.Sign
 * computes over the first two with the app secret.
 */
using OBLALIA.Response;
using System.Collections.Generic;
using OBLALIA.Util;
using Newtonsoft.Json;

namespace OBLALIA.Request
{
    public class PddVerifyAuthTokenRequest : IPDDRequest<PddVerifyAuthTokenResponse>
    {
        public long mall_id { get; set; }

        /// <summary>
        ///  type：服务提供商校验标志 （type为plugin（插件）不需要填写） 类型说明  total(所有类型)，chupindai（出拼）,dded(多多店)  
        /// </summary>
        public string type { get; set; }

        public string GetApiName()
        {
            return "";
        }

        public string GetMethod()
        {
            return "GET";
        }
        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            PDDDictionary param = new PDDDictionary();
            param.Add("data", GetPrarmeter());
            param.Add("sszgpassword", PDDUtil.GetSszgpassword());
            // Sign is evaluated before Add runs, so the dictionary it receives holds only "data"
            // and "sszgpassword", and the signature never covers itself.
            param.Add("sign", PDDUtil.Sign(param, appsecret));
            return param;
        }

        /// <summary>
        /// 获取引数
        /// </summary>
        /// <returns></returns>
        public string GetPrarmeter()
        {
            // mall_id and type are copied into an orderRequest, and its Newtonsoft serialization
            // becomes the "data" value.
            orderRequest request = new orderRequest();
            request.mall_id = this.mall_id;
            request.type = this.type;
            return JsonConvert.SerializeObject(request);
        }
    }
}
