/*
 * Builds the signed parameter set for the red-packet promotion URL generation API. GetParameters
 * takes one timestamp and fills one dictionary with the fixed fields and every promotion option to
 * compute an MD5 sign. It then fills an identical second dictionary for sending and adds the sign
 * to it. The request is sent by POST with a form body.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using OBLALIA.Response;
using OBLALIA.Util;

namespace OBLALIA.Request
{
    public class PddDdkRpPromUrlGenerateRequest : IPDDRequest<PddDdkRpPromUrlGenerateResponse>
    {
        /// <summary>
        /// channel_type, amount and scratch_card_amount are numbers and diy_red_packetparam is an
        /// object. They enter the parameter dictionaries through PDDDictionary's Add, which decides
        /// how they become text.
        /// </summary>
        public int channel_type { set; get; }
        public string custom_parameters { set; get; }
        public diy_red_packet_param diy_red_packetparam { set; get; }
        /// <summary>
        /// Nested option shape sent under the diy_red_packet_param key; its range_items property
        /// holds a single range_items object.
        /// </summary>
        public class diy_red_packet_param
        {
            public string amount_probability { set; get; }
            public string dis_text { set; get; }
            public string not_show_background { set; get; }
            public string opt_id { set; get; }
            public range_items range_items { set; get; }
        }
        /// <summary>
        /// Bounds and id of one amount range, all held as strings.
        /// </summary>
        public class range_items
        {
            public string range_from { set; get; }
            public string range_id { set; get; }
            public string range_to { set; get; }
        }
        public string generate_qq_app { set; get; }
        public string generate_schema_url { set; get; }
        public string generate_short_url { set; get; }
        public string generate_we_app { set; get; }
        public string p_id_list { set; get; }
        public Int64 amount { set; get; }
        public Int64 scratch_card_amount { set; get; }

      public string GetApiName()
        {
            return "pdd.ddk.oauth.rp.prom.url.generate";
        }
      public string GetMethod()
      {
          return "POST";
      }

      public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
      {
             DateTime baseDate = System.DateTime.Now; //时间戳
                 string oldUrl = AppInfo.RequestNewUrl;
                 string str = "";
                 string md5Str = "";
                 string timeStamp = ConvertDateTimeInt(baseDate);
                 // A separate dictionary is signed because SortDictionary_Asc clears and refills
                 // it; the dictionary that is sent comes from GetRequestParams.
                 IDictionary<string, string> updateSign_Parameters = GetBusinessParams(timeStamp, token, appkey);


                 // Sign input example, for just the pairs p_id_list="1" and custom_parameters="x"
                 // with secret "k": sorted and concatenated they give
                 // "kcustom_parametersxp_id_list1k". Keys with null or empty values add nothing.
                 str = appsecret + GetStr(updateSign_Parameters) + appsecret;
                 md5Str = GetMD5(str);

                 IDictionary<string, string> parameters = GetRequestParams(timeStamp, token, appkey);
                 parameters.Add("sign", md5Str);
                 return parameters;
      }

      private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
      {
          // Every key here must also appear in GetRequestParams with the same value, or the sent
          // parameters will not match what was signed.
          return new PDDDictionary()
          {
              {"access_token",token},
              {"type",GetApiName()},
              {"data_type","JSON"},
              {"client_id",appkey},
              {"timestamp",timeStamp},
              { "channel_type",channel_type},
       { "custom_parameters",custom_parameters},
       { "diy_red_packet_param",diy_red_packetparam},
       { "generate_qq_app",generate_qq_app},
       { "generate_schema_url",generate_schema_url},
       { "generate_short_url",generate_short_url},
       { "generate_we_app",generate_we_app},
       { "p_id_list",p_id_list},
       { "amount",amount},
       { "scratch_card_amount",scratch_card_amount}
          };
      }

      private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
      {
          return new PDDDictionary()
          {
              {"access_token",token},
              {"type",GetApiName()},
              {"data_type","JSON"},
              {"client_id",appkey},
              {"timestamp",timeStamp},
              { "channel_type",channel_type},
       { "custom_parameters",custom_parameters},
       { "diy_red_packet_param",diy_red_packetparam},
       { "generate_qq_app",generate_qq_app},
       { "generate_schema_url",generate_schema_url},
       { "generate_short_url",generate_short_url},
       { "generate_we_app",generate_we_app},
       { "p_id_list",p_id_list},
       { "amount",amount},
       { "scratch_card_amount",scratch_card_amount}
          };
      }

  
      /// <summary>
      /// The 16-byte digest becomes 32 uppercase hex characters.
      /// </summary>
      public string GetMD5(string ConvertString)
      {
          MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
          // Hashes the UTF-8 bytes. The hex digits are uppercase with
          // the dashes removed.
          string t2 = BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(ConvertString)));
          t2 = t2.Replace("-", "");
          return t2;
      }

      private string GetStr(IDictionary<string, string> parameters)
      {
          StringBuilder query = new StringBuilder();
  
          parameters = SortDictionary_Asc(parameters);
          IEnumerator<KeyValuePair<string, string>> dem = parameters.GetEnumerator();
          while (dem.MoveNext())
          {
              string name = dem.Current.Key;
              string value = dem.Current.Value;
              // 忽略参数名或参数值为空的参数
              if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
              {
                  query.Append(name + value);
              }
          }


          return query.ToString();
      }
      protected IDictionary<String, String> SortDictionary_Asc(IDictionary<String, String> dic)
      {
          List<KeyValuePair<String, String>> dicList = new List<KeyValuePair<String, String>>(dic);

          //对字典进行升序排序
          dicList.Sort(delegate(KeyValuePair<String, String> s1, KeyValuePair<String, String> s2)
          {
              // Keys are compared under the current culture, not ordinally.
              return s1.Key.CompareTo(s2.Key);
          }
              );
          // Clearing and refilling changes the caller's dictionary in place, and that same
          // instance is returned.
          dic.Clear();

          foreach (KeyValuePair<String, String> pair in dicList)
          {
              dic.Add(pair.Key, pair.Value);
          }

          return dic;
      }
      private string GetTimeStamp()
      {
          TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
          return Convert.ToInt64(ts.TotalSeconds).ToString();
      }

      /// <summary>
      /// Seconds from the Unix epoch to the given time, in UTC.
      /// </summary>
      private string ConvertDateTimeInt(System.DateTime time)
      {
          System.DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
          // Example: a time 90.4 seconds after the epoch gives "90"; fractional seconds round to
          // the nearest whole second.
          return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
      }
    }
}
