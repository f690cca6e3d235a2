// Stand-in for the AN (Anneng) courier e-waybill client SDK: the client, posting each request as JSON to the marketplace stand-in (<MarketServer.Url>anneng/<method>).
using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using SdkSupport;

namespace ANSDK
{
    public static class PostDateFunc
    {
        /// <summary>
        /// 取号
        /// </summary>
        public static string Submit(GetRequestVO vo)
        {
            return Post("submit", vo);
        }

        /// <summary>
        /// 必接单取号（普通取号拒收的地址）
        /// </summary>
        public static string MustSubmit(GetRequestVO vo)
        {
            return Post("mustSubmit", vo);
        }

        public static string CancelSubmit(CancelRequestVO vo)
        {
            return Post("cancel", vo);
        }

        public static object JsonStringToEntity(string json, Type type)
        {
            return JsonConvert.DeserializeObject(json, type);
        }

        private static string Post(string method, object vo)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(MarketUrl.Root + "anneng/" + method);
            req.Method = "POST";
            req.ContentType = "application/json;charset=utf-8";
            req.Timeout = 100000;
            byte[] data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(vo));
            using (Stream stream = req.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }
            using (HttpWebResponse rsp = (HttpWebResponse)req.GetResponse())
            using (StreamReader reader = new StreamReader(rsp.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
