// Stand-in for the Pinquduo open-platform client SDK (PQDSDK): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;

namespace PQDSDK
{
    /// <summary>返回结果基类：Code 为 "1" 表示成功</summary>
    public abstract class PQDResponse
    {
        /// <summary>返回的原始报文</summary>
        [JsonIgnore]
        public string Body { get; set; }

        /// <summary>返回码（"1" 成功，"0" 失败）</summary>
        public string Code { get; set; }

        /// <summary>返回信息</summary>
        public string Msg { get; set; }
    }

    /// <summary>请求基类：商家 ID 和发送</summary>
    public abstract class PQDRequest
    {
        /// <summary>商家ID</summary>
        public string Store_Id { get; set; }

        /// <summary>
        /// 把请求的公共属性以表单 POST 到设置 PQDSDK.ServerUrl（appSettings）指向的地址（未设时为市场替身的 pqd/api，见 MarketUrl），按 JSON 解析返回；
        /// 未设置地址或连接失败时返回 Code 为 "0" 并带错误信息的结果
        /// </summary>
        protected T Send<T>(string method) where T : PQDResponse
        {
            string url = ConfigurationManager.AppSettings["PQDSDK.ServerUrl"] ?? SdkSupport.MarketUrl.Root + "pqd/api";
            var form = new Dictionary<string, string> { { "method", method } };
            foreach (PropertyInfo pi in this.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                object value = pi.GetValue(this, null);
                if (value != null)
                {
                    form[pi.Name] = value is string || value.GetType().IsPrimitive ? Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture)
                        : value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss") : JsonConvert.SerializeObject(value);
                }
            }
            string body;
            try
            {
                if (string.IsNullOrEmpty(url))
                {
                    throw new InvalidOperationException("未设置服务地址 PQDSDK.ServerUrl");
                }
                using (var wc = new WebClient())
                {
                    wc.Encoding = Encoding.UTF8;
                    wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded;charset=utf-8";
                    body = wc.UploadString(url, string.Join("&", form.Select(kv => kv.Key + "=" + Uri.EscapeDataString(kv.Value))));
                }
            }
            catch (Exception ex)
            {
                T failed = (T)Activator.CreateInstance(typeof(T));
                failed.Code = "0";
                failed.Msg = ex.Message;
                failed.Body = string.Empty;
                return failed;
            }
            T result;
            try
            {
                result = JsonConvert.DeserializeObject<T>(body) ?? (T)Activator.CreateInstance(typeof(T));
            }
            catch (JsonException ex)
            {
                result = (T)Activator.CreateInstance(typeof(T));
                result.Code = "0";
                result.Msg = ex.Message;
            }
            result.Body = body;
            return result;
        }
    }

    /// <summary>OrderGetRequest：获取订单</summary>
    public class OrderGetRequest : PQDRequest
    {
        /// <summary>订单号（给出时只取这一单）</summary>
        public string Order_sn { get; set; }

        /// <summary>下单时间起</summary>
        public DateTime? Starttime { get; set; }

        /// <summary>下单时间止</summary>
        public DateTime? Endtime { get; set; }

        /// <summary>页码（从 1 起）</summary>
        public int? Page { get; set; }

        /// <summary>每页条数</summary>
        public int? PageNum { get; set; }

        /// <summary>发送请求，取订单</summary>
        public OrderGetResponse GetOrder()
        {
            return Send<OrderGetResponse>("order.get");
        }
    }

    /// <summary>OrderGetResponse</summary>
    public class OrderGetResponse : PQDResponse
    {
        /// <summary>本页订单</summary>
        [JsonProperty("order_list")]
        public IList<Order> OrderList { get; set; }
    }

    /// <summary>订单（状态 0 待付款、1 待发货、2 已发货、3 已完成、4 已关闭、5 退款中）</summary>
    public class Order
    {
        public string Order_sn { get; set; }
        public string Order_status { get; set; }
        public string Add_time { get; set; }
        public string Pay_time { get; set; }
        public string Shipping_time { get; set; }
        public decimal Order_amount { get; set; }
        public decimal Shipping_fee { get; set; }
        public string Postscript { get; set; }
        public string Consignee { get; set; }
        public string Mobile { get; set; }
        public string Province { get; set; }
        public string City { get; set; }
        public string District { get; set; }
        public string Address { get; set; }
        public string Shipping_name { get; set; }
        public string Invoice_no { get; set; }
        [JsonProperty("goods_list")]
        public IList<OrderGoods> GoodsList { get; set; }
    }

    /// <summary>订单商品</summary>
    public class OrderGoods
    {
        public string Goods_id { get; set; }
        public string Goods_name { get; set; }
        public string Goods_sn { get; set; }
        public string Goods_attr { get; set; }
        public decimal Goods_price { get; set; }
        public int Goods_number { get; set; }
    }

    /// <summary>SendGoodRequest：发货（修改物流单号）</summary>
    public class SendGoodRequest : PQDRequest
    {
        /// <summary>订单号</summary>
        public string Order_sn { get; set; }

        /// <summary>物流公司名</summary>
        public string Shipping_name { get; set; }

        /// <summary>运单号</summary>
        public string Invoice_no { get; set; }

        /// <summary>发送请求，发货</summary>
        public SendGoodResponse SendGood()
        {
            return Send<SendGoodResponse>("order.sendgood");
        }
    }

    /// <summary>SendGoodResponse</summary>
    public class SendGoodResponse : PQDResponse
    {
    }
}
