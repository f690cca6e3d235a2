/*
 * Builds the signed parameters for the pdd.open.kms.search.batch call, which sends a batch of
 * search inputs as one JSON string. Callers either fill InputList with SearchInput objects or set
 * Input_List to ready-made JSON text. The private getter serialises InputList whenever it is
 * non-null, so the list takes precedence over a string set earlier. GetParameters then signs a
 * sorted copy of the common fields plus input_list with MD5 between two copies of the app secret.
 * It returns a second, identical dictionary that carries the hash as "sign".
 */
using OBLALIA.Response;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;

namespace OBLALIA.Request
{
    /// <summary>
    /// 
    /// </summary>
    public class PddOpenKmsSearchBatchRequest : IPDDRequest<PddOpenKmsSearchBatchResponse>
    {

        /// <summary>
        /// 
        /// </summary>
        public IList<SearchInput> InputList { get; set; }

        /// <summary>
        /// 
        /// </summary>
        private string _input_list = "";

		/// <summary>
        /// 
        /// </summary>
        public string Input_List
        {
            // Only this class can read the value; outside code can only assign it.
            private get
            {
                if (InputList != null)
                {
                    // Rewrites the backing field on every read, so a string assigned through the
                    // setter is replaced whenever InputList is set.
                    _input_list = JsonConvert.SerializeObject(InputList);
                }

                // With neither source set, the empty default is returned, and GetStr then leaves
                // input_list out of the signed text.
                return _input_list;
            }
            set
            {
                _input_list = value;
            }
        }

        /// <summary>
        /// Sent as "type" and therefore covered by the sign.
        /// </summary>
        public string GetApiName()
        {
            return "pdd.open.kms.search.batch";
        }

        public string GetMethod()
        {
            return "POST";
        }

        /// <summary>
        /// The result holds access_token, type, data_type, client_id, timestamp, input_list and
        /// sign.
        /// </summary>
        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            var Timestamp = DateTime.Now;
            var url=AppInfo.RequestNewUrl;//接口地址
            string sign = "";
            // A single timestamp is shared by the signed set and the sent set.
            var timeStamp = ConvertDateTimeInt(Timestamp);
            IDictionary<string, string> Business_dic = GetBusinessParams(timeStamp, token, appkey);
            // The keys sort to access_token, client_id, data_type, input_list, timestamp, type.
            // The text is S + "access_token" + token + "client_id" + appkey + ... + "type" + api
            // name + S.
            sign = appsecret + GetStr(Business_dic) + appsecret;//调用加密算法得出秘钥
            var signValue = GetMD5(sign);
            IDictionary<string, string> Request_dic = GetRequestParams(timeStamp, token, appkey);
            Request_dic.Add("sign", signValue);
            return Request_dic;
        }
        /// <summary>
        /// GetStr reorders this instance in place, so it is used only for signing.
        /// </summary>
        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            // Input_List is read here and again in GetRequestParams; while InputList is unchanged
            // between the reads, both give the same text.
            PDDDictionary PDDDictionary = new PDDDictionary
            {
                {"access_token", token},
                {"type",GetApiName()},
                {"data_type","JSON"},
                {"client_id", appkey},
                {"timestamp",timeStamp},

                {"input_list",Input_List},
			};

            return PDDDictionary;
        }
        /// <summary>
        /// Must match GetBusinessParams entry for entry, or the sign describes different data from
        /// what is sent.
        /// </summary>
        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            PDDDictionary PDDDictionary = new PDDDictionary
            {
                {"access_token", token},
                {"type",GetApiName()},
                {"data_type","JSON"},
                {"client_id", appkey},
                {"timestamp",timeStamp},

                {"input_list",Input_List},

			};

            return PDDDictionary;
        }
        public string GetMD5(string ConvertString)
        {
            // MD5.Create returns the platform's default MD5 implementation; the digest is the same
            // as the one MD5CryptoServiceProvider computes in the other requests.
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            // UTF-8, as in the other requests, gives the same bytes for
            // Chinese keywords on every host.
            byte[] bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(ConvertString));
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < bytes.Length; ++i)
            {
                // "x2" writes each byte as two lower-case hex digits with a leading zero where
                // needed; byte 10 becomes "0a".
                builder.Append(bytes[i].ToString("x2"));
            }
            // Upper-casing makes the 32 characters match the BitConverter form the other requests
            // produce.
            return builder.ToString().ToUpper();
        }
        /// <summary> 
        /// 对提交内容进行签名 
        ///  参数按照参数名称（ASCII码表）的升序排序
        /// </summary> 
        /// <returns>待加密字符串
        /// </returns> 
        private string GetStr(IDictionary<string, string> parameters)
        {
            // Joins keys and values with no separator, so the type entry reads
            // "typepdd.open.kms.search.batch" in the signed text.
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            // 第1步，设定参数输入格式（升序）
            parameters = SortDictionary_Asc(parameters);
            // 第2步，把从API方法的参数名和参数值连接后，存入string里，供加密 
            foreach (var kv in parameters)
            {
                if (!string.IsNullOrEmpty(kv.Key) && !string.IsNullOrEmpty(kv.Value))
                {
                    stringBuilder.Append(kv.Key + kv.Value);
                }
            }
            return stringBuilder.ToString();
        }

        /// <summary> 
        /// 字典排序（与参数名称（ASCII码表）的升序排序保持一致）
        /// </summary> 
        /// <param name="dic"></param>
        /// <returns>返回排序后的字典</returns> 
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            // Copies the entries, clears the caller's dictionary and re-adds them sorted; the
            // order survives only if the dictionary enumerates in insertion order.
            List<KeyValuePair<string, string>> myList = new List<KeyValuePair<string, string>>(dic);
            // Uses current-culture string.CompareTo on the keys.
            myList.Sort((s1, s2) => s1.Key.CompareTo(s2.Key));
            dic.Clear();
            foreach (KeyValuePair<string, string> pair in myList)
            {
                dic.Add(pair.Key, pair.Value);
            }
            return dic;
        }
        /// <summary>
        /// 获取当前Unix时间戳
        /// </summary>
        /// <returns></returns>
        private string GetTimeStamp()
        {
            TimeSpan cha = (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0));
            return Convert.ToInt64(cha.TotalSeconds).ToString();
        }
        /// <summary>
        /// 将c# DateTime时间格式转换为Unix时间戳格式
        /// </summary>
        /// <param name="time">时间</param>
        /// <returns>时间戳字符串</returns>
        private string ConvertDateTimeInt(System.DateTime time)
        {
            // The time is converted to UTC and measured from the UTC epoch, giving Unix seconds.
            DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // A Local value from DateTime.Now is shifted by the host offset before the epoch is
            // subtracted; Convert.ToInt64 then rounds, so 100.6 seconds gives "101".
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }
    }


    /// <summary>
    /// One element of InputList. Newtonsoft writes it as an object with "input" and "type"
    /// properties, taken from the JsonProperty names.
    /// </summary>
    public class SearchInput
    {
        /// <summary>
        /// 搜索的字符串
        /// </summary>
        [JsonProperty("input")]
        public string Input
        {
            get
            {
                return _input;
            }

            set
            {
                _input = value;
            }
        }

        /// <summary>
        /// Starts as an empty string, so an unset Input serialises as "input":"" rather than null.
        /// </summary>
        private string _input = String.Empty;

        /// <summary>
        /// Has no default, so an unset Type serialises as "type":null.
        /// </summary>
        [JsonProperty("type")]
        public string Type { get; set; }
    }


}
