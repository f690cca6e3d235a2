/*
 * Builds the parameters for a decrypt call made through a gateway rather than a named API, since
 * GetApiName returns an empty string. The flat properties are copied into an orderRequest, with
 * the two decrypt_set fields nested, and serialized to JSON as a single "data" value. PDDUtil.Sign
 * then signs that value together with sszgpassword using the app secret.
 */
using Newtonsoft.Json;
using OBLALIA.Response;
using OBLALIA.Util;
using System.Collections.Generic;

namespace OBLALIA.Request
{
    public class PddGatewayDecryptRequest : IPDDRequest<PddGatewayDecryptResponse>
    {
        public string request_id { get; set; }

        public string page_table_id { get; set; }

        public string order_sn { get; set; }

        public long mall_id { get; set; }

        public string decrypt_set_sub_msg { get; set; }

        public string decrypt_set_sub_code { get; set; }

        public string receiver_name { get; set; }

        public string receiver_phone { get; set; }

        public string receiver_address { get; set; }

        public string address { get; set; }

        public string type { get; set; }

        public string verifyAuthToken { get; set; }

        public string mustVerify { get; set; }

        public int decrypt_report_type { get; set; }

        public string GetApiName()
        {
            return "";
        }

        public string GetMethod()
        {
            return "POST";
        }

        /// <summary>
        /// The signature covers only data and sszgpassword. verifyAuthToken and mustVerify are
        /// appended after it under pdd-prefixed keys and are left out entirely when null or empty.
        /// </summary>
        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            PDDDictionary pDDDictionary = new PDDDictionary();
            pDDDictionary.Add("data", GetPrarmeter());
            pDDDictionary.Add("sszgpassword", PDDUtil.GetSszgpassword());
            string sign = PDDUtil.Sign(pDDDictionary, appsecret);
            pDDDictionary.Add("sign", sign);
            if (!string.IsNullOrEmpty(verifyAuthToken))
            {
                pDDDictionary.Add("pddverifyAuthToken", verifyAuthToken);
            }
            if (!string.IsNullOrEmpty(mustVerify))
            {
                pDDDictionary.Add("pddmustVerify", mustVerify);
            }
            return pDDDictionary;
        }

        /// <summary>
        /// With Newtonsoft's default settings, the member names of orderRequest become the JSON
        /// keys and null strings are written as null. mall_id and decrypt_report_type are always
        /// present as numbers, 0 when unset.
        /// </summary>
        public string GetPrarmeter()
        {
            string result = "";
            orderRequest obj = new orderRequest
            {
                decrypt_set = new Decrypt_set
                {
                    sub_code = decrypt_set_sub_code,
                    sub_msg = decrypt_set_sub_msg
                },
                mall_id = mall_id,
                order_sn = order_sn,
                page_table_id = page_table_id,
                request_id = request_id,
                address = address,
                receiver_address = receiver_address,
                receiver_name = receiver_name,
                receiver_phone = receiver_phone,
                type = type,
                decrypt_report_type = decrypt_report_type
            };
            result = JsonConvert.SerializeObject(obj);
            return result;
        }
    }
    /// <summary>
    /// Wire shape of the "data" JSON. Its property names are the keys the gateway receives, so
    /// renaming one changes the payload.
    /// </summary>
    public class orderRequest
    {
        public Decrypt_set decrypt_set { get; set; }

        public string request_id { get; set; }

        public string page_table_id { get; set; }

        public string order_sn { get; set; }

        public long mall_id { get; set; }

        public string receiver_name { get; set; }

        public string receiver_phone { get; set; }

        public string receiver_address { get; set; }

        public string address { get; set; }

        public string type { get; set; }

        public int decrypt_report_type { get; set; }
    }
    /// <summary>
    /// Serialized as the nested decrypt_set object inside the data JSON.
    /// </summary>
    public class Decrypt_set
    {
        public string sub_msg { get; set; }

        public string sub_code { get; set; }
    }
}
