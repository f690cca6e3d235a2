/*
 * Builds signed POST parameters for fetching shipping templates page by page. GetParameters takes
 * one clock reading as Unix seconds and puts the same entries, including page and page_size, into
 * two dictionaries. The first is sorted by key, joined into key-value text, wrapped in the app
 * secret and hashed with MD5 to uppercase hex. The second receives that hash as "sign" and is
 * returned. The sort changes the first dictionary in place, so the second is built separately.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using Newtonsoft.Json;
using OBLALIA.Response.logistics;
using System.Web;
using OBLALIA.Util;

namespace OBLALIA.Request.logistics
{
    /// <summary>
    /// 获取运费模板
    /// <para>接口名称</para>
    /// pdd.goods.logistics.template.get
    /// </summary>
    public class pddLogisticsTemplateGetRequest : IPDDRequest<pddLogisticsTemplateGetResponse>
    {

        /// <summary>
        /// 查询第几页，从1开始，默认1，不传或者传0都返回空
        /// </summary>
        public int page { get; set; }

        /// <summary>
        /// 每页商品数量，默认10，限制50
        /// </summary>
        public int page_size { get; set; }

        /// <summary>
        /// Also sent and signed under "type".
        /// </summary>
        public string GetApiName()
        {
            return "pdd.goods.logistics.template.get";
        }

        public string GetMethod()
        {
            return "POST";
        }
        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            // One reading serves both dictionaries, so the timestamps agree.
            DateTime localtime = System.DateTime.Now;
            string appurl = AppInfo.RequestNewUrl;

            string stringa = string.Empty;//自己加密方式
            // Unix seconds measured from the epoch, with the time converted to UTC, e.g. 120 seconds after it
            // yields "120".
            string timeStamp = ConvertDateTimeInt(localtime);
            var dicBusiness = GetBusinessParams(timeStamp, token, appkey);
            // With secret "S" and only page=1 and timestamp=120 carrying values, the input would
            // be "Spage1timestamp120S".
            stringa = appsecret + GetStr(dicBusiness) + appsecret;
            string md5Str = GetMD5(stringa);
            var requestdic = GetRequestParams(timeStamp, token, appkey);
            // Added after hashing, so the sign is outside its own input.
            requestdic.Add("sign", md5Str);
            return requestdic;

        }

        /// <summary>
        /// 拼装业务参数
        /// </summary>
        /// <returns></returns>
        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            // Each entry here is hashed; GetRequestParams must add the same keys and values.
            PDDDictionary paramsDic = new PDDDictionary();
            paramsDic.Add("access_token", token);
            paramsDic.Add("type", this.GetApiName());
            paramsDic.Add("data_type", "JSON");
            paramsDic.Add("client_id", appkey);
            paramsDic.Add("timestamp", timeStamp);
            // page and page_size are ints, so they go through a PDDDictionary Add overload rather
            // than IDictionary's string one; when unset, both are 0 rather than absent.
            paramsDic.Add("page", this.page);
            paramsDic.Add("page_size", this.page_size);
            return paramsDic;
        }


        /// <summary>
        /// 拼装所有
        /// </summary>
        /// <returns></returns>
        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            // A second dictionary, because GetStr clears and refills the first one.
            PDDDictionary paramsDic = new PDDDictionary();

            paramsDic.Add("access_token", token);
            paramsDic.Add("type", this.GetApiName());
            paramsDic.Add("data_type", "JSON");
            paramsDic.Add("client_id", appkey);
            paramsDic.Add("timestamp", timeStamp);
            paramsDic.Add("page", this.page);
            paramsDic.Add("page_size", this.page_size);

            return paramsDic;
        }

        public string GetParamJson(string appkey, string appsecret, string token)
        {
            return "";
        }

        /// <summary>
        /// 获取MD5码
        /// </summary>
        /// <param name="ConvertString">原始串</param>
        /// <returns></returns>
        public string GetMD5(string ConvertString)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            // UTF-8 bytes are hashed, so non-ASCII values hash the same on every host.
            string t2 = BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(ConvertString)));
            // Dashes between hex pairs are removed, e.g. 1B-9D becomes 1B9D, leaving 32 uppercase
            // hex characters.
            t2 = t2.Replace("-", "");
            return t2;
        }

        /// <summary>
        /// 抠出KEY+VALUE
        /// </summary>
        /// <param name="parameters">字段集合</param>
        /// <returns></returns>
        private string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder query = new StringBuilder();

            // Sorting modifies the passed dictionary itself.
            parameters = this.SortDictionary_Asc(parameters);

            foreach (KeyValuePair<string, string> kv in parameters)
            {
                string key = kv.Key;
                string value = kv.Value;
                // Null or empty values leave their key out of the signed text too.
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    // No separator: page=2 followed by page_size=20 gives "page2page_size20",
                    // since "page" sorts before "page_size".
                    query.Append(key + value);
                }
            }

            return query.ToString();
        }
        /// <summary>
        /// string.CompareTo orders keys by current-culture rules.
        /// </summary>
        Comparison<KeyValuePair<string, string>> s_WsbDic = delegate (KeyValuePair<string, string> s1, KeyValuePair<string, string> s2)
        {
            return s1.Key.CompareTo(s2.Key);
        };

        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {

            // Copied first because the dictionary is cleared next.
            List<KeyValuePair<string, string>> deic1List = new List<KeyValuePair<string, string>>(dic);//把IDictionary<string, string>转换成List类型数据
            deic1List.Sort(s_WsbDic);//重新排序

            // Refilling keeps sorted order only if the dictionary type enumerates in insertion
            // order.
            dic.Clear();
            foreach (KeyValuePair<string, string> keyValuePair in deic1List)
            {
                dic.Add(keyValuePair.Key, keyValuePair.Value);
            }

            return dic;
        }


        /// <summary>
        /// 得到时间戳
        /// </summary>
        /// <returns></returns>
        private string GetTimeStamp()
        {
            // Kind is ignored in subtraction, so this measures UTC seconds.
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // Rounds to the nearest second, ties to even: 119.5 gives 120.
            return Convert.ToInt64(ts.TotalSeconds).ToString();

        }

        /// <summary>
        /// datetime转换为unixtime
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        private string ConvertDateTimeInt(System.DateTime time)
        {
            System.DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Local and Unspecified values are shifted to UTC before subtraction, and Utc values
            // are used as they are.
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }
    }
}
