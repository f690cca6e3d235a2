/*
 * Builds a time-based password and performs simple HTTP GET requests. DoGet creates the request
 * through GetWebRequest, sets a 15-second timeout, and decodes the body with GetResponseAsString
 * using the response's character set. Any failure is logged and turned into an empty string.
 */
using System; 
using System.IO;
using System.Net;
using System.Text;
using Renrafen.ToolBox.Tool;


namespace Renrafen.ToolBox.Service.Cache
{
   public class CommWebRequestInfo
    {
       /// <summary>
       /// Appends to a fixed prefix the minutes elapsed since midnight of the day given by
       /// TaobaoTime, fractions included. For example, 01:30:15 on that clock gives 90.25, so the
       /// result changes on every call.
       /// </summary>
       public static string GetSszgpassword()
       {
           string str = "YOUR_PASSWORD_PREFIX";
           string NowDate = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd") + " 00:00:00";
           DateTime JZTime = DateTime.Parse(NowDate);
           //计算相差的分钟数
           TimeSpan difference = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.Subtract(JZTime);
           return str + difference.TotalMinutes.ToString();
       }
        #region Get方式
       public static string DoGet(string url)
       {
           try
           {
               HttpWebRequest webRequest = GetWebRequest(url, "GET");
               webRequest.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
               // Overrides the much longer timeout that GetWebRequest sets.
               webRequest.Timeout = 15000;
               HttpWebResponse rsp = (HttpWebResponse)webRequest.GetResponse();
               string contentType = rsp.CharacterSet;
               // Responses that declare no charset are read as UTF-8.
               if (string.IsNullOrEmpty(contentType))
               {
                   contentType = "UTF-8";
               }
               Encoding encoding = Encoding.GetEncoding(contentType);
               return GetResponseAsString(rsp, encoding);
           }
           catch (Exception ex)
           {
               Renrafen.CommonUtil.Log.WriteLog(ex);
               return "";
           }
       }
       public static HttpWebRequest GetWebRequest(string url, string method)
       {
           HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
           req.Method = method;
           req.KeepAlive = true;
           req.UserAgent = "Top4Net";
           req.Timeout = 3000000;
           return req;
       }
       public static string GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
       {
           Stream stream = null;
           StreamReader reader = null;
           // The reader, stream and response are all closed in finally, even when reading fails,
           // so the caller must not use rsp afterwards.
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
               if (reader != null)
               {
                   reader.Close();
                   reader.Dispose();
               }
               if (stream != null)
               {
                   stream.Close();
                   stream.Dispose();
               }
               if (rsp != null)
                   rsp.Close();
           }
       }
        #endregion
    }
}
