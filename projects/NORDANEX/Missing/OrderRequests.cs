// Request, response and data types of this marketplace client that no part holds, written from what the callers set and read.

using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;
using NORDANEX.Response.Order;

namespace NORDANEX.Request.Order
{
    /// <summary>
    /// 订单发货
    /// </summary>
    public class OrderDeliverRequest : BaseRequest<OrderDeliverResponse>
    {
        public override string GetApiName()
        {
            return "xiaodian.order.ship";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary txtParams = new MDictionary();
            if (this.BusinessParams != null)
            {
                txtParams.AddAll(this.BusinessParams);
            }
            return txtParams;
        }

        public override void Validate()
        {
        }
    }

    /// <summary>
    /// 查询单个订单详情
    /// </summary>
    public class OrderDetailGetRequest : BaseRequest<OrderDetailGetResponse>
    {
        public long OrderId { get; set; }

        public override string GetApiName()
        {
            return "xiaodian.order.detail.get";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary txtParams = new MDictionary();
            txtParams.Add("shopOrderId", this.OrderId);
            if (this.BusinessParams != null)
            {
                txtParams.AddAll(this.BusinessParams);
            }
            return txtParams;
        }

        public override void Validate()
        {
        }
    }

    /// <summary>
    /// 按状态与创建或更新时间分页查询订单
    /// </summary>
    public class OrderListGetRequest : BaseRequest<OrderListGetResponse>
    {
        public int Page { get; set; }

        public int PageSize { get; set; }

        public string Status { get; set; }

        public DateTime? CtimeStart { get; set; }

        public DateTime? CtimEnd { get; set; }

        public DateTime? UptimeStart { get; set; }

        public DateTime? UptimeEnd { get; set; }

        public override string GetApiName()
        {
            return "xiaodian.order.list.get";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary txtParams = new MDictionary();
            txtParams.Add("page", this.Page);
            txtParams.Add("pageSize", this.PageSize);
            txtParams.Add("orderStatus", this.Status);
            txtParams.Add("createdStart", this.CtimeStart);
            txtParams.Add("createdEnd", this.CtimEnd);
            txtParams.Add("updatedStart", this.UptimeStart);
            txtParams.Add("updatedEnd", this.UptimeEnd);
            if (this.BusinessParams != null)
            {
                txtParams.AddAll(this.BusinessParams);
            }
            return txtParams;
        }

        public override void Validate()
        {
        }
    }
}

namespace NORDANEX.Response.Order
{
    /// <summary>
    /// OrderDeliverResponse 接口的响应
    /// </summary>
    public class OrderDeliverResponse : MResponse
    {
    }

    /// <summary>
    /// OrderDetailGetResponse 接口的响应
    /// </summary>
    public class OrderDetailGetResponse : MResponse
    {
        [XmlElement("result")]
        public OrderDetailGetResult ResponseData { get; set; }
    }

    /// <summary>
    /// 订单详情的结果
    /// </summary>
    public class OrderDetailGetResult
    {
        [XmlElement("data")]
        public Data ResponseData { get; set; }
    }

    /// <summary>
    /// 订单详情（字段与列表中的订单同形）
    /// </summary>
    public class Data : OpenApiOrderDetailResDtos
    {
        /// <summary>订单金额（分），详情读它的名字</summary>
        [XmlIgnore, JsonIgnore]
        public long ShopOrderPrice { get { return shopOrderPrice; } }

        /// <summary>订单商品，详情读它的名字</summary>
        [XmlIgnore, JsonIgnore]
        public IList<NORDANEX.Response.Order.ItemOrderInfo> ItemOrderInfos { get { return ItemOrderInfo; } }
    }
}
