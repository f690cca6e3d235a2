// GetResponse: the vendor's check service password and its GET, as the Taobao tool's copy (part 212) of which this tool calls these two; no part holds this tool's.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static Renrafen.ToolBox.Tool.ToolServer;
using System.Web;
using System.IO;
using System.Net;
using System.Security.Cryptography;

namespace jalrero.IxvonexOrderPrint.Common
{
   public class GetResponse
    {
       public static string GetSszgpassword()
       {
           string sign = "YOUR_PASSWORD_PREFIX";
           // Midnight of the current Taobao day, so the suffix counts minutes since that midnight.
           DateTime date = DateTime.Parse(Taobao.TaobaoTime.ToString("yyyy-MM-dd")+" 00:00:00");
           TimeSpan ts = Taobao.TaobaoTime.Subtract(date);
           // TotalMinutes is a double, so the suffix may carry a fraction, e.g. 08:30:15 gives
           // "510.25"; the value changes every moment and both sides must agree on the clock.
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
               string result = rsp.CharacterSet;

               // Falls back to UTF-8 when the response names no character set.
               if (string.IsNullOrEmpty(result))
               {
                   result = "UTF-8";
               }
               Encoding encoding = Encoding.GetEncoding(result);

              return GetResponseAsString(rsp, encoding);
           }
           catch (Exception)
           {
               // Any failure, including timeout, yields an empty string, so callers cannot tell an
               // error from an empty body.
               return "";
           }
          
       }
       public static HttpWebRequest GetWebRequest(string url, string method)
       {
           HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
           req.Method = method;
           req.KeepAlive = true;
           req.UserAgent = "Top4Net";
           req.Timeout =5000;
           return req;
       }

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
               // Closing the response here means the caller must not use it after this returns.
               if (rsp != null) rsp.Close();
           }
       }
   }
}
