/*
 * Builds the signed parameters for the promotion-link generation call, from a promotion position,
 * a goods list, several link-form flags, custom parameters and a merchant id. GetParameters takes
 * one Unix-second timestamp and gets the entries from GetBusinessParams. GetStr sorts those
 * entries through SortDictionary_Asc and joins each non-empty key and value. The app secret wraps
 * that string on both sides and GetMD5 hashes it. GetRequestParams rebuilds the same entries,
 * receives the hash as sign, and is returned. Property values are passed through without checks or
 * defaults of their own.
 */
using System; using System.Net; using System.Net.Security; using System.IO; using System.Web;using System.Xml;using System.Text;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
namespace OBLALIA.Request
{
    /// <summary>
	/// 生成商品推广链接（转链接口）
	/// </summary>
	public class PddDdkOauthGoodsPromUrlGenerateRequest : IPDDRequest<Response.PddDdkOauthGoodsPromUrlGenerateResponse>
	{

		/// <summary>
		/// 推广位pid
		/// </summary>
		public  String Pid { get; set; }
 
		/// <summary>
		/// 推广的商品ID列表。详见商品列表获取接口(pdd.ddk.goods.search)中repertory_goods_id_list字段的说明
		/// </summary>
		public  String GoodsIdList { get; set; }
 
		/// <summary>
		/// 是否生成短链接
		/// </summary>
		public  bool  GenerateShortUrl { get; set; }
 
		/// <summary>
		/// 是否多人团, true-双人团，false-单人团
		/// </summary>
		public  bool  MultiGroup { get; set; }
 
		/// <summary>
		/// 自定义参数，为链接打上自定义标签；自定义参数最长限制64个字节；格式为:{"uid":"U123","sid":"S123"}
		/// </summary>
		public  String CustomParameters { get; set; }
 
		/// <summary>
		/// 是否单场拉新，true表示拉新 ，false 表示促活
		/// </summary>
		public  bool  PullNew { get; set; }
 
		/// <summary>
		/// 是否生成唤端购多多小程序链接.与generate_weapp_webview同时为true时，优先本参数，即生成小程序推广链接
		/// </summary>
		public  bool  GenerateWeappWebview { get; set; }
 
		/// <summary>
		/// 招商多多客ID
		/// </summary>
		public  long  ZsDuoId { get; set; }
 
		/// <summary>
		/// 生成小程序推广链接与唤起微信客户端下载链接的二合一推广链接
		/// </summary>
		public  bool  GenerateWeApp { get; set; }
	
        /// <summary>
        /// Goes out as the type entry, inside the signed set.
        /// </summary>
        public string GetApiName()
        {
            return "pdd.ddk.oauth.goods.prom.url.generate";
        }

        public string GetMethod()
        {
            return "POST";
        }

        /// <summary>
        /// 获取URL参数
        /// </summary>
        /// <param name="appkey">appkey</param>
        /// <param name="appsecret">secret</param>
        /// <param name="token">account.accesstoken</param>
        /// <returns></returns>
        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            //读取时间戳
            System.DateTime data = System.DateTime.Now;
            string appUrl = OBLALIA.Request.AppInfo.RequestNewUrl;
            string apiString = "";
            // The single timestamp is shared by the signed dictionary and the sent one.
            string timestamp = ConvertDateTimeInt(data);
            //按key的Ascill码从小到大排序（字典排序）组合成一个字符串
            IDictionary<string, string> dic = GetBusinessParams(timestamp, token, appkey);
            // For secret S the string reads S + key1value1 + key2value2 + … + S in sorted key
            // order, and only non-empty values appear.
            apiString = appsecret + GetStr(dic) + appsecret;
            //获取签名
            string sign = GetMD5(apiString);
            IDictionary<string, string> dicp = GetRequestParams(timestamp, token, appkey);
            dicp.Add("sign", sign);
            return dicp;
        }

        /// <summary>
        /// 获取请求签名类参数
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <param name="token"></param>
        /// <param name="appkey"></param>
        /// <returns></returns>
        private IDictionary<string, string> GetBusinessParams(String timeStamp, String token, String appkey)
        {
            // GoodsIdList is sent under the key goods_sign_list. The bool and long properties are
            // handed to PDDDictionary as they are, so unset ones go in with their defaults, false
            // and 0. The 64-byte limit in the CustomParameters summary is not checked in this
            // class.
            IDictionary<string, String> dicOrder = new PDDDictionary()
            {
                {"access_token", token},
                {"type",GetApiName()},
                {"data_type","JSON"},
                {"client_id",appkey},
                {"timestamp" , timeStamp},
                {"p_id" ,Pid },
                {"goods_sign_list" ,GoodsIdList },
                {"generate_short_url" ,GenerateShortUrl },
                {"multi_group" ,MultiGroup },
                {"custom_parameters" ,CustomParameters },
                {"pull_new" ,PullNew },
                {"generate_weapp_webview" ,GenerateWeappWebview },
                {"zs_duo_id" ,ZsDuoId },
                {"generate_we_app" ,GenerateWeApp },
            };
            return dicOrder;
        }

        /// <summary>
        /// 获取请求公共类参数
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <param name="token"></param>
        /// <param name="appkey"></param>
        /// <returns></returns>
        private IDictionary<string, string> GetRequestParams(String timeStamp, String token, String appkey)
        {
            // Must match GetBusinessParams key for key and value for value, since the sign is
            // computed from that other dictionary but attached to this one.
            IDictionary<string, String> dicOrder = new PDDDictionary() {
                {"access_token", token},
                {"type",GetApiName() },
                {"data_type","JSON"},
                {"client_id",appkey},
                {"timestamp" , timeStamp},
                {"p_id" ,Pid },
                {"goods_sign_list" ,GoodsIdList },
                {"generate_short_url" ,GenerateShortUrl },
                {"multi_group" ,MultiGroup },
                {"custom_parameters" ,CustomParameters },
                {"pull_new" ,PullNew },
                {"generate_weapp_webview" ,GenerateWeappWebview },
                {"zs_duo_id" ,ZsDuoId },
                {"generate_we_app" ,GenerateWeApp },
            };
            return dicOrder;
        }

        /// <summary>
        /// MD5签名
        /// </summary>
        /// <param name="ConvertString">转换的字符串</param>
        /// <returns></returns>
        public string GetMD5(string ConvertString)
        {
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            // UTF-8 bytes are hashed, also for non-ASCII CustomParameters. The output is 32
            // uppercase hex characters.
            string t2 = System.BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(ConvertString)));
            t2 = t2.Replace("-", "");
            return t2;
        }

        /// <summary>
        /// 按Key的ASCII码由小到大顺序排序
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private String GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder sb = new System.Text.StringBuilder();

            //排序
            parameters = SortDictionary_Asc(parameters);

            foreach (KeyValuePair<string, string> kv in parameters)
            {
                String key = kv.Key;
                String value = kv.Value;
                // Null or empty values, such as an unset Pid or CustomParameters, are left out of
                // the signing string; every other pair is appended as key then value.
                if (!String.IsNullOrEmpty(key) && !String.IsNullOrEmpty(value))
                {
                    sb.Append(key + value);
                }
            }
            return sb.ToString();
        }

        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            // The passed dictionary is cleared and refilled in key order, so GetStr's argument is
            // reordered in place.
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>(dic);

            list.Sort(delegate (KeyValuePair<string, string> s1, KeyValuePair<string, string> s2)
             {
                 return s1.Key.CompareTo(s2.Key);
             });

            dic.Clear();

            foreach (KeyValuePair<string, string> pair in list)
            {
                dic.Add(pair.Key, pair.Value);
            }
            return dic;
        }

        /// <summary>
        /// 获取时间戳 秒
        /// </summary>
        /// <returns></returns>
        private String GetTimeStamp()
        {
            //获取时间戳 秒
            TimeSpan ts = System.DateTime.UtcNow - new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            // Subtracting DateTimes ignores Kind, so this epoch acts as UTC against UtcNow.
            return Convert.ToInt64(ts.TotalSeconds).ToString();
        }

        private string ConvertDateTimeInt(System.DateTime time)
        {
            // UTC epoch, and the time is converted to UTC first, so the result is Unix seconds
            // under any offset.
            System.DateTime time2 = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
            // Rounding goes to the nearest second with halves to even: 59.5 seconds past the epoch
            // gives "60", and so does 60.4 seconds.
            return System.Convert.ToInt64((time.ToUniversalTime() - time2).TotalSeconds).ToString();
        }
    }
}
