/*
 * Sends a login or logout tracking event. The properties hold the account, the shop list, the
 * client type, the IP and the outcome. GetParameters combines them with the app key, the token and
 * a fresh timestamp into a signed parameter dictionary. The signature is the uppercase MD5 of the
 * app secret, every non-empty pair sorted by key and joined as key followed by value, and the
 * secret again. The sign is then added to a second, identically built dictionary, which is
 * returned. Properties left null or empty are dropped before signing, so they are neither signed
 * nor sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace OBLALIA.Request
{

    #region 风控登录登出埋点接口请求类
    /// <summary>
    /// 风控登录登出埋点接口请求类
    /// </summary>
    public class PddCloudSecurityEventTrackingLoginRequest : IPDDRequest<OBLALIA.Response.PddCloudSecurityEventTrackingLoginResponse>
    {
        /// <summary>
        /// 登录或登出结果描述，如失败1：密码错误；2：验证码错误；3：多点登录限制；4：图形校验码；5：异地登录；6：账户状态异常； 7：登录过于频繁。如果登录成功了，为空字符串；如果登录失败了，非空,(char*)
        /// </summary>
        public string LoginMessage { get; set; }
        /// <summary>
        /// 登录或登出结果描述，true表示登录成功，false表示登录失败,(bit)
        /// </summary>
        public bool LoginResult { get; set; }
        /// <summary>
        /// 店铺id列表（一个账户关联多个店铺id）,(char*)
        /// </summary>
        public string MallIdList { get; set; }
        /// <summary>
        /// 8为PC端，16为H5,18为APP
        /// </summary>
        public string Pati { get; set; }
        /// <summary>
        /// 时间戳,(int*)
        /// </summary>
        public string Timestamp { get; set; }
        /// <summary>
        /// 用户ID,(int*)
        /// </summary>
        public string UserId { get; set; }
        /// <summary>
        /// 用户登录或登出ip,(char*)
        /// </summary>
        public string UserIp { get; set; }


        #region IRequest Members

        /// <summary>
        /// 接口名称
        /// </summary>
        /// <returns></returns>
        public string GetApiName()
        {
            return "pdd.cloud.security.event.tracking.login";
        }

        /// <summary>
        /// 请求方式
        /// </summary>
        /// <returns></returns>
        public string GetMethod()
        {
            return "POST";
        }
        /// <summary>
        /// 组装请求参数
        /// </summary>
        /// <param name="appkey">应用key</param>
        /// <param name="appsecret">应用Secret</param>
        /// <param name="token">token</param>
        /// <returns></returns>
        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            DateTime dt_now = DateTime.Now;
            string RequestNewUrl = AppInfo.RequestNewUrl;

            string str = "";

            // One timestamp string feeds both dictionaries, so the signed and the sent values
            // match.
            string str_timeStamp = ConvertDateTimeInt(dt_now);
            IDictionary<string, string> param_business = GetBusinessParams(str_timeStamp, token, appkey);
            // The secret wraps the concatenated pairs on both sides; with secret S and just
            // pati=8, the hashed text would be "Spati8S".
            str = appsecret + GetStr(param_business) + appsecret;
            string Sign = GetMD5(str);//加密后的密文

            //组装业务参数
            IDictionary<string, string> param = GetRequestParams(str_timeStamp, token, appkey);
            // The sign goes in after hashing and through IDictionary's Add, so it never appears in
            // its own input.
            param.Add("sign", Sign);

            return param;
        }

        /// <summary>
        /// 构造请求业务参数
        /// </summary>
        /// <param name="timeStamp">时间戳</param>
        /// <param name="token">token</param>
        /// <param name="appkey">应用key</param>
        /// <returns></returns>
        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            // LoginResult is a bool, so the initializer uses PDDDictionary's object overload and
            // stores "true" or "false"; an empty LoginMessage on success is dropped. With every
            // value set, the signed order is access_token, client_id, data_type, loginMessage,
            // loginResult, mallIdList, pati, timestamp, type, userId, userIp.
            return new PDDDictionary
            {
            { "access_token", token},
            { "type", GetApiName()},
            { "data_type", "JSON"},
            { "client_id", appkey},
            {"loginMessage",LoginMessage},
            {"loginResult",LoginResult},
            {"mallIdList",MallIdList},
            {"pati",Pati},
            { "timestamp", timeStamp},
            {"userId",UserId},
            {"userIp",UserIp},

            };
        }
        /// <summary>
        /// 构造请求参数
        /// </summary>
        /// <param name="timeStamp">时间戳</param>
        /// <param name="token">token</param>
        /// <param name="appkey">应用key</param>
        /// <returns></returns>
        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            // The properties are read again here, so they must not change while GetParameters
            // runs, or the sign will not match the sent values.
            return new PDDDictionary
            {
             { "access_token", token},
            { "type", GetApiName()},
            { "data_type", "JSON"},
            { "client_id", appkey},
            {"loginMessage",LoginMessage},
            {"loginResult",LoginResult},
            {"mallIdList",MallIdList},
            {"pati",Pati},
            { "timestamp", timeStamp},
            {"userId",UserId},
            {"userIp",UserIp},
            };
        }

        /// <summary>
        /// MD5加密
        /// </summary>
        /// <param name="ConvertString">原文</param>
        /// <returns></returns>
        public string GetMD5(string ConvertString)
        {
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            // UTF-8 bytes are hashed, so non-ASCII values hash the same on every host; BitConverter
            // output without dashes is uppercase hex.
            return System.BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(ConvertString))).Replace("-", "");
        }


        /// <summary>
        /// 参数转换成字符
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder query = new StringBuilder();
            // The business dictionary is reordered in place by this call and then enumerated in
            // its new order.
            parameters = SortDictionary_Asc(parameters);
            foreach (KeyValuePair<string, string> kv in parameters)
            {
                string name = kv.Key;
                string value = kv.Value;
                // Empty values are skipped, so they add nothing to the signed text.
                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
                {
                    query.Append(name + value);

                }
            }

            return query.ToString();
        }
        /// <summary>
        /// 升序
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            // The pairs are copied into a list before dic is cleared, then sorted by key with the
            // culture-sensitive String.CompareTo.
            IDictionary<string, string> sortedDictionary = new Dictionary<string, string>(dic);
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>(sortedDictionary);
            list.Sort(delegate (KeyValuePair<string, string> s1, KeyValuePair<string, string> s2)
            {
                return s1.Key.CompareTo(s2.Key);
            }
            );
            // Re-adding the pairs in sorted order is what makes the enumeration in GetStr
            // ascending; the same instance is returned.
            dic.Clear();
            foreach (KeyValuePair<string, string> kvp in list)
            {
                dic.Add(kvp.Key, kvp.Value);
            }
            return dic;
        }

        /// <summary>
        /// 获取时间戳
        /// </summary>
        /// <returns></returns>
        private string GetTimeStamp()
        {
            // UtcNow is measured against midnight of 1 January 1970, and the seconds are rounded
            // to the nearest whole number by Convert.ToInt64.
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return Convert.ToInt64(ts.TotalSeconds).ToString();
        }
        /// <summary>
        /// 获取时间戳。时间戳要求为距离 1970年0时0分0秒 的秒数，要求必须是北京时间
        /// </summary>
        /// <returns></returns>
        private string ConvertDateTimeInt(DateTime time)
        {
            // The time is converted to UTC and measured from the UTC epoch, giving Unix seconds.
            DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // ToUniversalTime converts the local DateTime.Now by the host offset, so every host
            // yields the same Unix seconds; the fraction is rounded, not cut.
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }



        #endregion
    }
    #endregion


}
