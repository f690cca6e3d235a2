// Stand-in for the ZTO courier e-waybill client SDK: the client (waybill, cancel, 大头笔), posting each call to the marketplace stand-in (<MarketServer.Url>zto/<func>).
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using SdkSupport;

namespace ZTOSDK
{
    /// <summary>
    /// Each call posts partner, func, content (JSON) and verify = Base64(MD5(content + password)); the answer is JSON text.
    /// </summary>
    public static class PostDateFunc
    {
        /// <summary>
        /// 取号
        /// </summary>
        public static string GetMailNo(string partner, string password, OrderEntity order)
        {
            return Post("order.submit", partner, password, order);
        }

        public static string OrderCancel(string partner, string password, CancelEntity cancel)
        {
            return Post("order.cancel", partner, password, cancel);
        }

        /// <summary>
        /// 大头笔：寄件与收件的“省,市,区”和详细地址；取不到时为空
        /// </summary>
        public static string GetRemaike2(string sendArea, string sendAddress, string receiveArea, string receiveAddress, bool option)
        {
            string content = JsonConvert.SerializeObject(new Dictionary<string, string>
            {
                { "send_province", sendArea }, { "send_address", sendAddress },
                { "receive_province", receiveArea }, { "receive_address", receiveAddress }
            });
            Dictionary<string, string> form = new Dictionary<string, string> { { "func", "order.marke" }, { "content", content } };
            ResponseKeysEntity result = JsonConvert.DeserializeObject<ResponseKeysEntity>(FormPost.Post(MarketUrl.Root + "zto/order.marke", form));
            return result != null && result.Result == "true" && result.Keys != null ? result.Keys.Mark ?? string.Empty : string.Empty;
        }

        private static string Post(string func, string partner, string password, object entity)
        {
            string content = JsonConvert.SerializeObject(entity);
            string verify;
            using (MD5 md5 = MD5.Create())
            {
                verify = Convert.ToBase64String(md5.ComputeHash(Encoding.UTF8.GetBytes(content + password)));
            }
            Dictionary<string, string> form = new Dictionary<string, string>
            {
                { "partner", partner },
                { "func", func },
                { "content", content },
                { "verify", verify }
            };
            return FormPost.Post(MarketUrl.Root + "zto/" + func, form);
        }
    }

    public static class JsonClassDic
    {
        public static object JsonStringToEntity(string json, Type type)
        {
            return JsonConvert.DeserializeObject(json, type);
        }
    }

    /// <summary>
    /// 订单：订单号、收寄件人（City 为“省,市,区”）与商品
    /// </summary>
    public class OrderEntity
    {
        public string ID { get; set; }

        public Sender Sender { get; set; }

        public Receiver Receiver { get; set; }

        public List<Item> ItemList { get; set; }
    }

    public class Sender
    {
        public string Name { get; set; }

        public string City { get; set; }

        public string Address { get; set; }

        public string Mobile { get; set; }

        public string Phone { get; set; }
    }

    public class Receiver
    {
        public string Name { get; set; }

        public string City { get; set; }

        public string Address { get; set; }

        public string Mobile { get; set; }

        public string Phone { get; set; }
    }

    public class Item
    {
        public string Name { get; set; }

        public string Quantity { get; set; }

        public string Remark { get; set; }
    }

    /// <summary>
    /// 取消：订单号与说明
    /// </summary>
    public class CancelEntity
    {
        public string id { get; set; }

        public string remark { get; set; }
    }

    /// <summary>
    /// 结果："true" 或 "false"，失败时 Remark 为原因
    /// </summary>
    public class ResponseEntity
    {
        public string Result { get; set; }

        public string Code { get; set; }

        public string Remark { get; set; }
    }

    public class ResponseKeysEntity : ResponseEntity
    {
        public ResponseKeys Keys { get; set; }
    }

    /// <summary>
    /// 面单号与大头笔
    /// </summary>
    public class ResponseKeys
    {
        public string OrderId { get; set; }

        public string Mailno { get; set; }

        public string Mark { get; set; }
    }
}
