/*
 * Builds the signed parameter set for pdd.order.note.update, carrying note, tag, tag_name and
 * order_sn beside the token, app key and timestamp. GetParameters takes one timestamp and fills a
 * business dictionary. It sorts that dictionary by key, joins each non-empty key and value, puts
 * the app secret on both ends and hashes the result with MD5. It then builds a second dictionary
 * with the same entries for sending and adds the hash under "sign". The two builders must list the
 * same keys and values, or the signature will not cover what is sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using OBLALIA;
using OBLALIA.Response;

namespace OBLALIA.Request
{
    
    /// <summary>
    /// Fill the properties before calling GetParameters; each call reads them at that moment, so
    /// later changes show up only in the next parameter set.
    /// </summary>
    public class OrderNoteUpdateRequest : IPDDRequest<OrderNoteUpdateResponse>
    {
        /// <summary>
        /// <para>订单备注</para>
        /// </summary>
        public string Note { get; set; }

        /// <summary>
        /// <para>订单备注Id，由以下几种状态构成（无标记：0，红色:1,黄色:2，绿色:3，蓝色:4，紫色:5，灰色:6）</para>
        /// </summary>
        public int Tag { get; set; }

        /// <summary>
        /// <para>订单备注标记</para>
        /// </summary>
        public string Ttag_name { get; set; }

        /// <summary>
        /// <para>订单编号</para>
        /// </summary>
        public string Order_sn { get; set; }

        #region IPDDRequest Members

        public string GetApiName()
        {
            return "pdd.order.note.update";
        }

        public string GetMethod()
        {
            return "POST";
        }
        /// <summary>
        /// appsecret is used only inside the hash and is never placed in the returned dictionary;
        /// the result is the sendable fields plus sign.
        /// </summary>
        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            DateTime time = DateTime.Now;
            string isRequstNewUrl = AppInfo.RequestNewUrl;
            string paramesBuild = "";
            // One timestamp is shared by both dictionaries, so the second that is signed is the
            // same second that is sent.
            string timeStamp = ConvertDateTimeInt(time); ;
            IDictionary<string, string> businessParams = GetBusinessParams(timeStamp, token, appkey);
            // Example: if only client_id=k1 and timestamp=1700000000 had values and the secret
            // were s, the hashed string would be sclient_idk1timestamp1700000000s.
            paramesBuild = appsecret + GetStr(businessParams) + appsecret;
            string signsTemp = GetMD5(paramesBuild);
            // A fresh dictionary is needed because GetStr cleared and refilled the business
            // dictionary in place while sorting it.
            IDictionary<string, string> requestParams = GetRequestParams(timeStamp, token, appkey);
            // The sign is added after hashing, so it is not part of its own input.
            requestParams.Add("sign", signsTemp);
            return requestParams;
        }

        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            IDictionary<string, string> dic = new PDDDictionary
            {
                {"access_token",token},
                {"type",GetApiName()},
                {"data_type","JSON"},
                {"client_id",appkey},
                {"timestamp",timeStamp},
                {"note",Note},
                {"tag",Tag},
                {"tag_name",Ttag_name},
                {"order_sn",Order_sn},
            };
            return dic;
        }

        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            IDictionary<string, string> dic = new PDDDictionary
            {
                {"access_token",token},
                {"type",GetApiName()},
                {"data_type","JSON"},
                {"client_id",appkey},
                {"timestamp",timeStamp},
                {"note",Note},
                {"tag",Tag},
                {"tag_name",Ttag_name},
                {"order_sn",Order_sn},
            };
            return dic;

        }

        /// <summary>
        /// MD5 yields 16 bytes and "X2" writes each one as two uppercase digits (byte 10 becomes
        /// "0A"), giving 32 characters.
        /// </summary>
        public string GetMD5(string ConvertString)
        {
            MD5 md5 = MD5.Create();
            byte[] bytes = md5.ComputeHash(UTF8Encoding.UTF8.GetBytes(ConvertString));
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                builder.Append(bytes[i].ToString("X2"));
            }
            return builder.ToString();
        }

        private string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder keyValuePairs = new StringBuilder();
            parameters = SortDictionary_Asc(parameters);
            foreach (KeyValuePair<string, string> item in parameters)
            {
                string Key = item.Key;
                string strValue = item.Value;
                // A null or empty value drops out of the signed string entirely, key included, so
                // an unset Note or Ttag_name is not signed.
                if (!String.IsNullOrEmpty(Key) && !String.IsNullOrEmpty(strValue))
                {

                    keyValuePairs.Append(Key + strValue);
                }
            }
            return keyValuePairs.ToString();
        }

        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            // The entries are copied out first because the dictionary is cleared below. Keys are
            // compared with culture-sensitive string.CompareTo, and the joined order follows the
            // dictionary's enumeration after the entries are re-added.
            List<KeyValuePair<string, string>> entryList = new List<KeyValuePair<string, string>>(dic);
            entryList.Sort(delegate(KeyValuePair<string, string> s1, KeyValuePair<string, string> s2)
            {
                return s1.Key.CompareTo(s2.Key);
            });
            dic.Clear();
            foreach (KeyValuePair<string, string> item in entryList)
            {
                dic.Add(item.Key, item.Value);
            }
            return dic;
        }

        private string GetTimeStamp()
        {
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return Convert.ToInt64(ts.TotalSeconds).ToString();
        }

        /// <summary>
        /// Unix seconds: the time converted to UTC, measured from the UTC epoch.
        /// </summary>
        private string ConvertDateTimeInt(System.DateTime time)
        {
            DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Convert.ToInt64 rounds to the nearest second, so 1700000000.6 becomes "1700000001";
            // DateTime.Now is local time and is shifted to UTC before the subtraction.
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }
        #endregion
    }
}
