// Stand-in for the YunDa courier e-waybill client SDK: the client, posting each call to the marketplace stand-in (<MarketServer.Url>yunda/<request>), and its XML helpers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using SdkSupport;

namespace YunDaSDK
{
    /// <summary>
    /// Each call posts partnerid, version, request (the method), xmldata (Base64 of the orders' XML) and
    /// validation = Base64(MD5(xmldata + password)); the answer is XML text (ResponseVO).
    /// </summary>
    public static class InterfaceAPI
    {
        public static string CreateOrder(RequestVO vo)
        {
            return Post(vo);
        }

        public static string CancelOrder(RequestVO vo)
        {
            return Post(vo);
        }

        private static string Post(RequestVO vo)
        {
            string xmldata = Convert.ToBase64String(Encoding.UTF8.GetBytes(vo.xmldata ?? string.Empty));
            string validation;
            using (MD5 md5 = MD5.Create())
            {
                validation = Convert.ToBase64String(md5.ComputeHash(Encoding.UTF8.GetBytes(xmldata + vo.password)));
            }
            Dictionary<string, string> form = new Dictionary<string, string>
            {
                { "partnerid", vo.partnerid },
                { "version", vo.version },
                { "request", vo.request },
                { "xmldata", xmldata },
                { "validation", validation }
            };
            return FormPost.Post(MarketUrl.Root + "yunda/" + vo.request, form);
        }
    }

    public static class HttpClient
    {
        /// <summary>
        /// 表单 POST，地址换到市场替身（MarketServer.Url + "yunda" + 原路径）
        /// </summary>
        public static HttpWebResponse post(string url, IDictionary<string, string> parameters)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(MarketUrl.Of("yunda", url));
            req.Method = "POST";
            req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
            byte[] data = Encoding.UTF8.GetBytes(FormPost.BuildQuery(parameters));
            using (Stream stream = req.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }
            return (HttpWebResponse)req.GetResponse();
        }
    }

    public static class DataTransform
    {
        public static string obj2Xml(Type type, object obj)
        {
            using (StringWriter writer = new StringWriter())
            {
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                ns.Add(string.Empty, string.Empty);
                new XmlSerializer(type).Serialize(writer, obj, ns);
                return writer.ToString();
            }
        }

        public static object Deserialize(Type type, string xml)
        {
            using (StringReader reader = new StringReader(xml))
            {
                return new XmlSerializer(type).Deserialize(reader);
            }
        }
    }

    /// <summary>
    /// 接口参数：合作商、密码、版本、请求类型（data 下单取号，cancel_order 取消）与订单 XML
    /// </summary>
    public class RequestVO
    {
        public string partnerid { get; set; }

        public string password { get; set; }

        public string version { get; set; }

        public string request { get; set; }

        public string xmldata { get; set; }
    }

    [XmlRoot("orders")]
    public class Orders
    {
        [XmlElement("order")]
        public List<Order> order { get; set; }
    }

    public class Order
    {
        public string order_serial_no { get; set; }

        public string khddh { get; set; }

        public string mailno { get; set; }

        public Sender sender { get; set; }

        public Receiver receiver { get; set; }

        public Items items { get; set; }

        public string cus_area1 { get; set; }

        public string cus_area2 { get; set; }
    }

    public class Sender
    {
        public string name { get; set; }

        public string city { get; set; }

        public string address { get; set; }

        public string mobile { get; set; }

        public string phone { get; set; }
    }

    public class Receiver
    {
        public string name { get; set; }

        public string city { get; set; }

        public string address { get; set; }

        public string mobile { get; set; }

        public string phone { get; set; }
    }

    public class Items
    {
        [XmlElement("item")]
        public List<Item> item { get; set; }
    }

    public class Item
    {
        public string name { get; set; }

        public int number { get; set; }

        public string remark { get; set; }
    }

    /// <summary>
    /// 结果：status 为 "0" 时 msg 为原因，否则带回面单号与面单（pdf_info）
    /// </summary>
    [XmlRoot("responses")]
    public class ResponseVO
    {
        [XmlElement("response")]
        public ResponseData responseData { get; set; }
    }

    public class ResponseData
    {
        public string order_serial_no { get; set; }

        public string mail_no { get; set; }

        public string status { get; set; }

        public string msg { get; set; }

        public string pdf_info { get; set; }
    }
}
