using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using ZALLEFEN.Api.Request;
using ZALLEFEN.Api.Response;
using ZALLEFEN.Response;

namespace ZALLEFEN.Response
{
    /// <summary>
    /// 订单列表查询的响应。
    /// </summary>
    public class OrderListResponse : JGResponse
    {
        [JsonProperty("ResultMsg")]
        public OrderListData Data { get; set; }
    }

    /// <summary>
    /// 订单发货的响应。
    /// </summary>
    public class OrderSendResponse : JGResponse
    {
        [JsonProperty("ResultMsg")]
        public string ResultMsg { get; set; }
    }

    /// <summary>
    /// 订单列表中的一个订单：订单保存（金瓜订单工具的 DownLoadOrderDetailDao）读取的字段。
    /// </summary>
    public class Order
    {
        /// <summary>订单号</summary>
        [JsonProperty("sn")]
        public string Sn { get; set; }

        /// <summary>订单状态</summary>
        [JsonProperty("state")]
        public string State { get; set; }

        /// <summary>下单时间</summary>
        [JsonProperty("createTime")]
        public string CreateTime { get; set; }

        /// <summary>付款时间</summary>
        [JsonProperty("payTime")]
        public string PayTime { get; set; }

        /// <summary>订单金额</summary>
        [JsonProperty("amount")]
        public string Amount { get; set; }

        /// <summary>收货人</summary>
        [JsonProperty("consignee")]
        public string Consignee { get; set; }

        /// <summary>收货人手机</summary>
        [JsonProperty("mobile")]
        public string Mobile { get; set; }

        /// <summary>收货地址</summary>
        [JsonProperty("address")]
        public string Address { get; set; }

        /// <summary>买家留言</summary>
        [JsonProperty("remark")]
        public string Remark { get; set; }
    }
}

namespace ZALLEFEN.request
{
    /// <summary>
    /// 订单列表查询：按订单号、状态与下单时间段分页。
    /// </summary>
    public class OrderListRequest : IJGRequest<OrderListResponse>
    {
        public string Sn { get; set; }

        public string State { get; set; }

        public DateTime Starttime { get; set; }

        public DateTime Endtime { get; set; }

        public int Page { get; set; }

        public int Size { get; set; }

        public string GetApiName()
        {
            return "order/list";
        }

        public IDictionary<string, string> GetParameters()
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("sn", Sn);
            parameters.Add("state", State);
            if (Starttime > DateTime.MinValue)
            {
                parameters.Add("startTime", Starttime.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            if (Endtime > DateTime.MinValue)
            {
                parameters.Add("endTime", Endtime.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            parameters.Add("page", Page.ToString());
            parameters.Add("size", Size.ToString());
            return parameters;
        }
    }

    /// <summary>
    /// 订单发货。
    /// </summary>
    public class OrderSendRequest : IJGRequest<OrderSendResponse>
    {
        public string GetApiName()
        {
            return "order/send";
        }

        public IDictionary<string, string> GetParameters()
        {
            return new Dictionary<string, string>();
        }
    }
}
