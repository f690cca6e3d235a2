/*
 * Builds the signed parameter set for the order-status API: the order numbers and caller
 * credentials plus a timestamp and an MD5 sign. GetParameters takes the timestamp once, then
 * builds one dictionary to sign and a second identical one to send, and adds the sign only to the
 * second. The request is sent by POST.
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
    public class GetOrderStatusRequest : IPDDRequest<GetOrderStatusResponse>
    {
      /// <summary>
      /// Sent as order_sns; a null or empty value is left out of the sign string.
      /// </summary>
      public string orderSNs { get; set; }
      public string type { get; set; }
      public string GetApiName()
        {
            return "pdd.order.status.get";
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
          // A separate dictionary is signed because SortDictionary_Asc clears and refills the one
          // it is given; the sent dictionary is built afresh below.
          IDictionary<string, string> updateSign_Parameters = GetBusinessParams(timeStamp, token, appkey);

          // The sign input is the secret, then each non-empty name immediately followed by its
          // value in sorted key order, then the secret again. Example: secret "s" and pairs b=2,
          // a=1 give "sa1b2s".
          str = appsecret + GetStr(updateSign_Parameters) + appsecret;
          md5Str = GetMD5(str);

          IDictionary<string, string> parameters = GetRequestParams(timeStamp, token, appkey);
          parameters.Add("sign", md5Str);
          return parameters;
      }

      private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
      {
          return new PDDDictionary()
          {
              {"access_token",token},
              {"type",GetApiName()},
              {"data_type","JSON"},
              {"client_id",appkey},
              {"timestamp",timeStamp},
              {"order_sns",orderSNs},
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
              {"order_sns",orderSNs},
          };
      }

  
      /// <summary>
      /// The 16-byte digest becomes 32 hex characters.
      /// </summary>
      public string GetMD5(string ConvertString)
      {
          MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
          // Hashes UTF-8 bytes, so non-ASCII input hashes the same on every host. BitConverter
          // gives uppercase hex digits, and the dashes are stripped.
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
              // String.CompareTo compares under the current culture, not ordinally, so the key
              // order follows culture rules.
              return s1.Key.CompareTo(s2.Key);
          }
              );
          // The caller's dictionary is cleared and refilled in sorted order, and that same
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
      /// Unix seconds: the time converted to UTC, measured from the UTC epoch.
      /// </summary>
      private string ConvertDateTimeInt(System.DateTime time)
      {
          System.DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
          // Example: a time 90.4 seconds after the epoch gives "90"; fractional seconds round to
          // the nearest whole second.
          return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
      }

    }
}
