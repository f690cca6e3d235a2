/*
 * Builds the client-code request: a JSON data field with the mall id and type, a password field,
 * and a sign over both. With an empty API name and the GET method, Execute sends it as a query
 * string to the order host.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using OBLALIA.Response;
using OBLALIA.Util;

namespace OBLALIA.Request
{
    public class PddGetClientCodeRequest : IPDDRequest<PddGetClientCodeResponse>
    {
        public long mall_id { get; set; }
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
            PDDDictionary parameters = new PDDDictionary();
            parameters.Add("data", GetPrarmeter());
            parameters.Add("sszgpassword", PDDUtil.GetSszgpassword());
            // The sign is added last, so PDDUtil.Sign receives a dictionary already holding data
            // and sszgpassword.
            parameters.Add("sign", PDDUtil.Sign(parameters, appsecret));
            return parameters;
        }

        public string GetPrarmeter()
        {
            orderRequest orderrequest = new orderRequest();
            orderrequest.mall_id = this.mall_id;
            orderrequest.type = this.type;
            return JsonConvert.SerializeObject(orderrequest);
        }
    }
}
