/*
 * Builds the POST parameters for pdd.servicemarket.contract.search for one mall: type, data type,
 * client id, mallId and a Unix-seconds timestamp. Signing is delegated to PDDUtil.Sign with the
 * app secret, and the result is added to the same dictionary that is returned.
 */
using Newtonsoft.Json;
using OBLALIA.Response;
using OBLALIA.Util;
using System;
using System.Collections.Generic;

namespace OBLALIA.Request
{
    public class PddServicemarketContractSearchRequest : IPDDRequest<PddServicemarketContractSearchResponse>
    {
        public long mallId { get; set; }

        public string GetApiName()
        {
            return "pdd.servicemarket.contract.search";
        }

        public string GetMethod()
        {
            return "POST";
        }

        /// <summary>
        /// token is not used, so the call carries no access_token. "sign" is added after
        /// PDDUtil.Sign runs, so it is not part of what is signed.
        /// </summary>
        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            DateTime now = DateTime.Now;
            string timeStamp = ConvertDateTimeInt(now);
            IDictionary<string, string> businessParams = GetBusinessParams(appkey, appsecret, timeStamp);
            string sign = PDDUtil.Sign(businessParams, appsecret);
            businessParams.Add("sign", sign);
            return businessParams;
        }

        private IDictionary<string, string> GetBusinessParams(string appkey, string appsecret, string timeStamp)
        {
            PDDDictionary pDDDictionary = new PDDDictionary();
            pDDDictionary.Add("type", GetApiName());
            pDDDictionary.Add("data_type", "JSON");
            pDDDictionary.Add("client_id", appkey);
            // The key is camel-case "mallId", unlike the snake_case keys around it, and it is part
            // of the signed set too.
            pDDDictionary.Add("mallId", mallId);
            pDDDictionary.Add("timestamp", timeStamp);
            return pDDDictionary;
        }

        /// <summary>
        /// Counts whole seconds from the Unix epoch (UTC), rounded to the nearest second; e.g. 90.6
        /// seconds after it gives "91".
        /// </summary>
        private string ConvertDateTimeInt(DateTime time)
        {
            DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return Convert.ToInt64((time.ToUniversalTime() - dateTime).TotalSeconds).ToString();
        }
    }
}
