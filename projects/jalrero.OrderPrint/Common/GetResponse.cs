/*
 * Static helpers for three jobs: plain HTTP GET calls, MD5 signing of an order-query parameter
 * set, and uploading operation-log records for trades. doGet builds a request with GetWebRequest
 * and reads the body through GetResponseAsString, which also closes the response. GetSign builds
 * the parameter dictionary, flattens it in key order with GetStr and SortDictionary_Asc, wraps it
 * in a secret and hashes it with GetMD5. The Trade overloads of SaveLog all funnel into the list
 * version, while the Bill_order version writes one record per shop. No state is shared between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static Renrafen.ToolBox.Tool.ToolServer;
using System.Web;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using Top.Api.Domain;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.Common.Extension;
using jalrero.OrderPrint.DbEntity;
using Jalrero.OrderCommon.Common;
using System.Drawing.Printing;

namespace jalrero.OrderPrint.Common
{
   public class GetResponse
    {
       public static string GetSszgpassword()
       {
           string sign = "YOUR_PASSWORD_PREFIX";
           // Truncates the current Taobao.TaobaoTime to midnight by formatting only its date part
           // and parsing it back with a 00:00:00 time.
           DateTime date = DateTime.Parse(Taobao.TaobaoTime.ToString("yyyy-MM-dd")+" 00:00:00");
           TimeSpan ts = Taobao.TaobaoTime.Subtract(date);
           // TotalMinutes is a double and keeps its fraction, so at 09:30:15 the prefix is
           // followed by "570.25".
           return sign + ts.TotalMinutes;
       }

       public static string doGet(string url)
       {
           try
           {
               HttpWebRequest req = GetWebRequest(url, "GET");
               req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
               req.Timeout = 5000;
               
               HttpWebResponse rsp = (HttpWebResponse)req.GetResponse();
               // CharacterSet comes from the response's Content-Type header; when it is absent the
               // body is decoded as UTF-8.
               string result = rsp.CharacterSet;

               if (string.IsNullOrEmpty(result))
               {
                   result = "UTF-8";
               }
               // An unrecognised charset name makes GetEncoding throw, which ends up in the catch
               // below like a network error.
               Encoding encoding = Encoding.GetEncoding(result);

              return GetResponseAsString(rsp, encoding);
           }
           catch (Exception)
           {
               // Every failure, including timeouts and error status codes that GetResponse raises
               // as WebException, returns an empty string, so an empty result may mean either an
               // error or an empty body.
               return "";
           }
          
       }
       /// <summary>
       /// Creates the request without sending it, applying keep-alive, a fixed user agent and a 5
       /// second timeout, so doGet only has to add the content type.
       /// </summary>
       public static HttpWebRequest GetWebRequest(string url, string method)
       {
           HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
           req.Method = method;
           req.KeepAlive = true;
           req.UserAgent = "Top4Net";
           req.Timeout =5000;
           return req;
       }

       /// <summary>
       /// Reads the whole body with the given encoding; the finally block closes the reader, the
       /// stream and rsp itself, so the response cannot be read again after this returns.
       /// </summary>
       public static string GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
       {
           Stream stream = null;
           StreamReader reader = null;

           try
           {
               // 以字符流的方式读取HTTP响应
               stream = rsp.GetResponseStream();
               reader = new StreamReader(stream, encoding);

               return reader.ReadToEnd();
           }
           finally
           {
               // 释放资源
               if (reader != null) { reader.Close(); reader.Dispose(); }
               if (stream != null) { stream.Close(); stream.Dispose(); }
               if (rsp != null) rsp.Close();
           }
       }
       /// <summary>
       /// 生成MD5
       /// </summary>
       /// <param name="ConvertString"></param>
       /// <returns></returns>
       public static string GetMD5(string ConvertString)
       {
           MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
           // Hashes the bytes that Encoding.Default yields and prints them as uppercase hex with
           // BitConverter's dashes removed, giving 32 characters; for "abc" the result is
           // 900150983CD24FB0D6963F7D28E17F72.
           return BitConverter.ToString(md5.ComputeHash(Encoding.Default.GetBytes(ConvertString))).Replace("-", "");
       }
    

       /// <summary>
       /// 获取可以用来验证请求合法性的请求字符串
       /// </summary>
       /// <param name="parameters">参数(已经按照params的key排序)</param>
       /// <returns>可以用来验证请求的字符串</returns>
       public static string GetStr(IDictionary<string, string> parameters)
       {
           StringBuilder query = new StringBuilder();
           // SortDictionary_Asc reorders the caller's dictionary in place, so the instance passed
           // in comes back sorted as a side effect.
           parameters = SortDictionary_Asc(parameters);//对key做字典排序
           foreach (KeyValuePair<string, string> kv in parameters)
           {
               string key = kv.Key;
               string value = kv.Value;
               // A pair with an empty or null value is dropped entirely, key included; for {b:2,
               // a:1, c:""} the result is "a1b2".
               if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
               {
                   query.Append(key + value);//直接拼接，不加任何字符
               }
           }
           return query.ToString();
       }
       /// <summary>
       /// 对dictionary做字典排序
       /// </summary>
       /// <param name="dic">要排序的Dictionary</param>
       /// <returns>已经排序好的Dictionary</returns>
       public static IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
       {
           //定义一个list用于存放dic中的键值对,并按照key大小排序(注：list中的每个item是一个keyvaluepair类型)
           List<KeyValuePair<string, string>> myList = new List<KeyValuePair<string, string>>(dic);
           // string.CompareTo is culture-sensitive rather than ordinal, so the order follows the
           // current culture's rules for case and punctuation.
           myList.Sort(delegate(KeyValuePair<string, string> s1,
                   KeyValuePair<string, string> s2) { return s1.Key.CompareTo(s2.Key); });
           // The same instance is cleared and refilled in sorted order, so the input must be
           // writable and the returned reference is the caller's own dictionary.
           dic.Clear();
           foreach (KeyValuePair<string, string> kvp in myList)
           {
               dic.Add(kvp.Key, kvp.Value);
           }
           return dic;
       }

       /// <summary>
       /// 获取业务方法的参数字典
       /// </summary>
       /// <returns></returns>
       private static IDictionary<string, string> GetBusinessParams(string type, string seller_nick, int page, int pagesize, string password, string state, string starttime, string endtime, string tids)
       {
           // client_id is always the fixed value tbClient; a null argument, such as an unused
           // tids, becomes a null value that GetStr skips, so it does not affect the signature.
           return new Dictionary<string, string>
            {
              {"type",type},
              {"seller_nick",seller_nick},
                {"tids",tids},
              {"client_id","tbClient"},
              {"start_time",starttime},
              {"end_time",endtime},
              {"status",state},
              {"sszgpassword",password},
              {"page",page.ToString()},
              {"pageSize",pagesize.ToString()}
            };
       }
       /// <summary>
       /// 签名
       /// </summary>
       /// <param name="type"></param>
       /// <param name="seller_nick"></param>
       /// <param name="page"></param>
       /// <param name="pagesize"></param>
       /// <param name="password">加密后的密码</param>
       /// <returns></returns>
       public static string GetSign(string type, string seller_nick, int page, int pagesize, string password, string state, string starttime, string endtime, string tids)
       {
           string timestamp ="YOUR_SIGN_SECRET";
           IDictionary<string, string> d = GetBusinessParams(type, seller_nick, page, pagesize, password,  state, starttime,endtime,tids);
           // With every field set, the sorted key order is client_id, end_time, page, pageSize,
           // seller_nick, sszgpassword, start_time, status, tids, type, so the string starts with
           // "client_idtbClientend_time".
           string param = GetStr(d);
           // The constant wraps the flattened parameters on both ends before hashing.
           param = timestamp + param + timestamp;
           return GetMD5(param);
       }
       /// <summary>
       /// 回传御城河记录日志
       /// </summary>
       /// <param name="trade"></param>
       /// <param name="shopId"></param>
       /// <param name="url"></param>
       public static void SaveLog(Trade trade, int shopId, string url)
       {
           // Wraps the single trade in a list so that every Trade overload shares one code path.
           SaveLog(new List<Trade>() { trade }, shopId, url);
       }

       public static void SaveLog(Trade trade, int shopId, string url, string Oparettion)
       {
           SaveLog(new List<Trade>() { trade }, shopId, url, Oparettion);
       }
       public static void SaveLog(IList<Trade> trades, int shopId, string url)
       {
           SaveLog(trades, shopId, url, "下载订单");
       }
       /// <summary>
       /// 回传御城河记录日志
       /// </summary>
       /// <param name="trades"></param>
       /// <param name="shopId"></param>
       /// <param name="url"></param>
       /// <param name="Oparettion"></param>
       public static void SaveLog(IList<Trade> trades, int shopId, string url,string Oparettion)
       {
           try
           {
               // Null or empty input writes nothing and skips the shop lookup.
               if (trades == null || trades.Count <= 0)
               {
                   return;
               }
               Sys_sysLog syslog = new Sys_sysLog();   
               Sys_shop shop = ShopData.GetShopById(shopId);
               syslog.Userid = shop.Username;
               syslog.Url = url;
               syslog.Createtime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
               string tids = string.Empty;
               foreach (var trade in trades)
               {
                   // Tids are joined with commas and the trailing comma is trimmed, so trades 101
                   // and 102 give "101,102".
                   tids += trade.Tid.ToString()+",";
               }
               syslog.Tradeids = tids.Trim(new char[] { ',' });
               syslog.Method = "order";
               syslog.ShopId = shopId;
               // An empty label from the four-argument call also falls back to the default
               // download-order label.
               syslog.Oparettion =string.IsNullOrEmpty( Oparettion ) ? "下载订单":Oparettion;
               Taobao.UpdateYCHLog(syslog);
           }
           catch (Exception ex)
           {
               // Any exception from the shop lookup or the upload is written to Log and not
               // rethrown, so callers never see a logging failure.
               Log.WriteLog("回传御城河日志失败，" + ex);
           }
       }


       public static void SaveLog(IList<Bill_order> trades, string url, string Oparettion)
       {
           try
           {
               if (trades == null || trades.Count <= 0)
               {
                   return;
               }

               // Grouping by Shopid gives each shop its own log record under its own user name.
               var grouptrades = IEnumerableExtension.GroupBy<Bill_order>(trades, a => a.Shopid);

               foreach (var group in grouptrades)
               {

                   int shopId = DataConvert.ToInt(group.Key);
                   Sys_sysLog syslog = new Sys_sysLog();
                   Sys_shop shop = ShopData.GetShopById(shopId);
                   syslog.Userid = shop.Username;
                   syslog.Url = url;
                   syslog.Createtime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                   string tids = string.Empty;
                   foreach (var trade in group.Value)
                   {
                       // Ordercode takes the place that the Trade overload fills with Tid.
                       tids += trade.Ordercode + ",";
                   }
                   syslog.Tradeids = tids.Trim(new char[] { ',' });
                   syslog.Method = "order";
                   syslog.ShopId = shopId;
                   syslog.Oparettion = string.IsNullOrEmpty(Oparettion) ? "下载订单" : Oparettion;
                   Taobao.UpdateYCHLog(syslog);
               }
           }
           catch (Exception ex)
           {
               // The try covers the whole loop, so an exception in one shop's group stops the
               // records for every shop after it.
               Log.WriteLog("回传御城河日志失败，" + ex);
           }
       }
    }
}
