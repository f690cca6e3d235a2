/*
 * Builds the signed POST parameters for the pdd.ddk.oauth.goods.pid.generate call, sending the
 * access token, client id, a Unix-second timestamp, the count in Number and the JSON name list in
 * PIdNameList. GetParameters takes one timestamp and lets GetBusinessParams build the entries.
 * GetStr sorts them by key and joins key and value into one string. That string, wrapped in the
 * app secret on both sides, is MD5-hashed; GetRequestParams builds the same entries again and the
 * hash is added as sign.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using OBLALIA.Request;
using OBLALIA.Response;

namespace OBLALIA.Request
{

    /// <summary>
    /// pdd.ddk.oauth.goods.pid.generate
    /// </summary>
    public class PddDdkOauthGoodsPidGenerateRequest : IPDDRequest<PddDdkOauthGoodsPidGenerateResponse>
    {

        #region 请求参数
        /// <summary>
        /// 商品的发布者账号的pid 生成数量 , 最大值：100，默认值：1
        /// </summary>
        public long Number { get; set; }


        /// <summary>
        /// 推广位Pid备注列表，JSONArray。
        /// 如果请求中没有备注，会根据请求数量自动生成备注返回；
        /// 如果请求中有备注，会按序匹配；如果其中某几个备注为空，会按序号生成名字，如备注为空则生成testName1，如果有重复的备注，通过添加(1)的顺序消除备注重复。
        /// 备注名称最大可支持64位长度。
        /// </summary>
        public string PIdNameList { get; set; }

        #endregion

        #region Implementation of IPDDRequest

        public string GetApiName()
        {
            return "pdd.ddk.oauth.goods.pid.generate";
        }



        public string GetMethod()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            DateTime startTime = DateTime.Now;
            string getUrl = AppInfo.RequestNewUrl;
            string sign = "";
            // Shared by both builders so the signed and sent timestamps match.
            string timeStamp = ConvertDateTimeInt(startTime);
            IDictionary<string, string> sPara_temp = GetBusinessParams(timeStamp, token, appkey);
            // Without PIdNameList the hashed string is the secret, then the access_token,
            // client_id, data_type, number, timestamp and type pairs that have a value in that key
            // order, then the secret again.
            sign = appsecret + GetStr(sPara_temp) + appsecret;//md5(client_secret + Parameters_name +Parameters_name2==+ client_secret)
            string sign2 = GetMD5(sign);
            IDictionary<string, string> sPara = GetRequestParams(timeStamp, token, appkey);
            sPara.Add("sign", sign2);
            return sPara;
        }

        #endregion

        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            // Declared as PDDDictionary rather than IDictionary<string, string> because Number is
            // a long, and the interface's Add accepts only strings, so the call below needs
            // PDDDictionary's own Add.
            PDDDictionary sPara = new PDDDictionary();
            //调用类型
            sPara.Add("access_token", token);
            sPara.Add("type", GetApiName());
            sPara.Add("data_type", "JSON");
            sPara.Add("client_id", appkey);
            //时间戳
            sPara.Add("timestamp", timeStamp);
            // How the long becomes text is up to PDDDictionary; the signature uses whatever string
            // is stored, so the sent copy must be built the same way, as GetRequestParams does.
            sPara.Add("number", this.Number);
            // PIdNameList is JSON array text; if it is null or empty it is left out of the signed
            // string.
            sPara.Add("p_id_name_list", this.PIdNameList);
            #region 系统参数

            #endregion


            return sPara;
        }

        /// <summary>
        /// This set must carry the same keys and values as GetBusinessParams, or the sign will not
        /// match the sent set.
        /// </summary>
        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            PDDDictionary sPara = new PDDDictionary();
            //调用类型
            sPara.Add("access_token", token);
            sPara.Add("type", GetApiName());
            sPara.Add("data_type", "JSON");
            sPara.Add("client_id", appkey);
            //时间戳
            sPara.Add("timestamp", timeStamp);
            sPara.Add("number", this.Number);
            sPara.Add("p_id_name_list", this.PIdNameList);
            #region 系统参数

            #endregion
            return sPara;
        }

        #region others
        //制作签名

        public string GetMD5(string ConvertString)
        {
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            // The text is hashed as UTF-8, so a non-ASCII value such as a Chinese PID name hashes
            // the same on every machine. The hex digits of BitConverter are uppercase.
            string t2 = BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(ConvertString)));
            // The digest is 16 bytes, so the result is 32 characters once the dashes go.
            t2 = t2.Replace("-", "");
            return t2;
        }


        /// <summary>
        /// 转换为key-value对格式
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder query = new StringBuilder();
            // Reorders sPara_temp itself, since SortDictionary_Asc clears and refills the
            // dictionary it is given.
            parameters = SortDictionary_Asc(parameters);
            var dem = parameters.GetEnumerator();
            while (dem.MoveNext())
            {
                string key = dem.Current.Key;
                string value = dem.Current.Value;
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    // Pairs join with no separator, e.g. client_id and k give "client_idk".
                    query.Append(key + value);
                }
            }
            return query.ToString();
        }

        /// <summary> 
        /// 指定Key 的正排序 
        /// </summary> 
        /// <param name="dic"></param> 
        /// <returns></returns> 
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            List<KeyValuePair<string, string>> myList = new List<KeyValuePair<string, string>>(dic);
            // Current-culture CompareTo decides the order; the copy in myList survives the Clear
            // below.
            myList.Sort(delegate (KeyValuePair<string, string> s1, KeyValuePair<string, string> s2) { return s1.Key.CompareTo(s2.Key); });
            dic.Clear();
            foreach (KeyValuePair<string, string> pair in myList)
            {
                dic.Add(pair.Key, pair.Value);
            }
            return dic;
        }


        /// <summary>
        /// 获得当前时间戳
        /// 时间戳秒数
        /// </summary>
        /// <returns></returns>
        private string GetTimeStamp()
        {
            // Whole Unix seconds from UtcNow, rounded, matching ConvertDateTimeInt for the current
            // time.
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return Convert.ToInt64(ts.TotalSeconds).ToString();
        }

        private string ConvertDateTimeInt(System.DateTime time)
        {
            // The time is converted to UTC and measured from the UTC epoch, giving Unix seconds.
            System.DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Rounds to the nearest second, so 89.7 seconds gives "90".
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }
        #endregion
    }
}
