/*
 * Builds the signed form parameters for a batch decrypt call whose items are serialized to JSON.
 * GetParameters takes one timestamp and builds the signed fields in GetBusinessParams. GetStr
 * sorts those fields by key and joins each non-empty key and value, and the app secret is added on
 * both sides. GetMD5 hashes that string to uppercase hex. The returned dictionary comes from
 * GetRequestParams, which repeats the signed fields and adds X_PDD_Pati and X_PDD_PageCode, which
 * are not in the hash; sign is appended last.
 */
using Newtonsoft.Json;
using OBLALIA.Response;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System;
using System.Text;

namespace OBLALIA.Request
{
    /// <summary>
    /// Request for "pdd.open.decrypt.batch". All parameters sent in the form are signed; see
    /// GetBusinessParams.
    /// </summary>
    public class PddOpenDecryptBatch2Request : IPDDRequest<OBLALIA.Response.PddOpenDecryptBatchResponse>
    {
        /// <summary>
        /// 必传，物流和拼多多合作的代号，不传可能影响订单数据返回情况
        /// </summary>
        public string pdd_control_type { get; set; }
        /// <summary>
        /// 0 拼多多，1 拼多多物流，2 他域
        /// </summary>
        public int outer_platform { get; set; }
        /// <summary>
        /// 拼多多授权接入前三方返回的 mall_id（可以在开放平台应用详情找到）
        /// </summary>
        public long mall_id { get; set; }
        /// <summary>
        /// 默认传值 1，废弃传值为 0
        /// </summary>
        public string X_PDD_Pati { get; set; }
        /// <summary>
        /// 页面code
        /// </summary>
        public string X_PDD_PageCode { get; set; }

        /// <summary>
        /// When this list is set, it overrides any string assigned to Data_List, because the getter
        /// serializes it again on every read.
        /// </summary>
        public IList<DecryptData> DataList { get; set; }
        /// <summary>
        /// 明文数据列表 JSON 格式，其中 key 为要解密的字段名，value 为其值，字段展开如下列表
        /// </summary>
        public string Data_List
        {
            // Each read serializes DataList and caches the JSON in _data_list. When DataList is
            // null, the last assigned string comes back, or the initial empty string, and an empty
            // value leaves data_list out of the signed string.
            private get
            {
                if (DataList != null)
                    _data_list = JsonConvert.SerializeObject(this.DataList);
                return _data_list;
            }
            set { _data_list = value; }
        }
        private string _data_list = "";

        public string GetApiName()
        {
            return "pdd.open.decrypt.batch";
        }

        public string GetMethod()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {

            var dt = DateTime.Now;

            string requestUrl = AppInfo.RequestNewUrl;
            string appScreat = appsecret;
            string signString = "";
            // The same timestamp goes into both the signed set and the sent set, so the sent
            // timestamp matches the hashed one.
            string time = ConvertDateTimeInt(dt);
            var busParam = GetBusinessParams(time, token, appkey);
            // Example: secret S with pairs access_token=t and type=x gives "S" +
            // "access_tokenttypex" + "S", with the remaining fields placed in key order.
            signString = appScreat + GetStr(busParam) + appScreat;

            //sign=md5(
            //appsecret+”access_token”+
            //{access_token 的值}+...内容省略...
            //+”type”+{type 的值}+
            //appsecret)
            //32 位小写 MD5
            //【实际的 MD5 算法是大写加密，这边文档有误】
            string hashSign = GetMD5(signString);

            // The sent set is the signed set plus X_PDD_Pati and X_PDD_PageCode, which the client
            // sends as HTTP headers, not form fields.
            IDictionary<string, string> paramters = GetRequestParams(time, token, appkey);
            // Added after hashing, so sign never takes part in its own signature.
            paramters.Add("sign", hashSign);

            return paramters;
        }

        /// <summary>
        /// The common fields plus data_list, pdd_control_type, outer_platform and mall_id.
        /// </summary>
        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {

            // These are the only fields hashed, and GetRequestParams must send each of them with
            // the same value.
            PDDDictionary paramters = new PDDDictionary();
            paramters.Add("access_token", token);
            paramters.Add("type", GetApiName());
            paramters.Add("data_type", "JSON");
            paramters.Add("client_id", appkey);
            paramters.Add("timestamp", timeStamp);//系统时间戳                         
            paramters.Add("data_list", Data_List);
            paramters.Add("pdd_control_type", pdd_control_type);
            paramters.Add("outer_platform", outer_platform);
            paramters.Add("mall_id", mall_id);
            return paramters;
        }


        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {

            // Holds the same fields as GetBusinessParams plus the two X_PDD entries, which never
            // reach the hashed string.
            PDDDictionary paramters = new PDDDictionary();
            paramters.Add("access_token", token);
            paramters.Add("type", GetApiName());
            paramters.Add("data_type", "JSON");
            paramters.Add("client_id", appkey);
            paramters.Add("timestamp", timeStamp);//系统时间戳
            paramters.Add("data_list", Data_List);
            paramters.Add("pdd_control_type", pdd_control_type);
            paramters.Add("outer_platform", outer_platform);
            paramters.Add("mall_id", mall_id);
            paramters.Add("X_PDD_Pati", X_PDD_Pati);
            paramters.Add("X_PDD_PageCode", X_PDD_PageCode);
            return paramters;
        }
        /// <summary>
        /// 生成签名
        /// </summary>
        public string GetMD5(string ConvertString)
        {
            // BitConverter writes the bytes as dash-separated uppercase pairs: bytes 0A FF give
            // "0A-FF", which becomes "0AFF" once the dashes are removed. The 16-byte digest
            // therefore yields 32 uppercase hex characters.
            MD5CryptoServiceProvider MD5CSP = new MD5CryptoServiceProvider();
            string signStr = System.BitConverter.ToString(MD5CSP.ComputeHash(System.Text.Encoding.UTF8.GetBytes(ConvertString)));
            signStr = signStr.Replace("-", "");
            return signStr;
        }

        private string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder sb = new StringBuilder();
            //第一步：把字典按Key的字母顺序排序
            parameters = SortDictionary_Asc(parameters);
            IEnumerator<KeyValuePair<string, string>> dem = parameters.GetEnumerator();
            while (dem.MoveNext())
            {
                string key = dem.Current.Key;
                string value = dem.Current.Value;
                // A pair with a null or empty key or value adds nothing, so for the hash an unset
                // field is the same as an absent one.
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    sb.Append(key + value);
                }
            }
            return sb.ToString();
        }
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            // Reorders the passed dictionary in place: it copies the pairs, sorts them by key with
            // culture-sensitive string.CompareTo, clears the original and re-adds them. GetStr
            // sees the sorted order only if the dictionary type enumerates in insertion order.
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>(dic);
            list.Sort(delegate (KeyValuePair<string, string> s1, KeyValuePair<string, string> s2) { return s1.Key.CompareTo(s2.Key); });
            dic.Clear();
            foreach (KeyValuePair<string, string> itemT in list)
                dic.Add(itemT.Key, itemT.Value);
            return dic;

        }
        /// <summary>
        /// 获取时间戳
        /// </summary>
        /// <returns></returns>
        private string GetTimeStamp()
        {
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }

        /// <summary>
        /// Unix seconds: the time converted to UTC, measured from the UTC epoch.
        /// </summary>
        private string ConvertDateTimeInt(System.DateTime time)
        {
            System.DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Convert.ToInt64 rounds the elapsed seconds to the nearest whole number, so 1700.6
            // seconds gives "1701".
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }
    }
}
