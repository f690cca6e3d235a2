// Request, response and data types of this marketplace client that no part holds, written from what the callers set and read.

using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TaltaRen.Domain.Order;
using TaltaRen.Response.Order;

namespace TaltaRen.Request.Order
{
    /// <summary>
    /// 订单物流发货（支持批量，一次最多100条）
    /// </summary>
    public class OrderDeliverRequest : BaseRequest<OrderDeliverResponse>
    {
        /// <summary>
        /// 发货信息列表
        /// </summary>
        public IList<Deliveries> deliveriesList { get; set; }

        public override string GetApiName()
        {
            return "wangpu/Order/Deliver";
        }

        public override string GetMDApiName()
        {
            return "orderDeliver";
        }

        public override string GetApiVsersion()
        {
            return "1_0";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary txtParams = new MDictionary();
            if (this.deliveriesList != null)
            {
                txtParams.Add("deliveries", Newtonsoft.Json.JsonConvert.SerializeObject(this.deliveriesList));
            }
            if (this.BusinessParams != null)
                txtParams.AddAll(this.BusinessParams);
            return txtParams;
        }

        public override void Validate()
        {
        }
    }

    /// <summary>
    /// 订单详情查询（单个订单查询）
    /// </summary>
    public class OrderDetailGetRequest : BaseRequest<OrderDetailGetResponse>
    {
        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderId { get; set; }

        /// <summary>
        /// 需要返回的订单字段，逗号分隔
        /// </summary>
        public string Order_Fields { get; set; }

        /// <summary>
        /// 需要返回的订单商品字段，逗号分隔
        /// </summary>
        public string Order_Detail_Fields { get; set; }

        /// <summary>
        /// 是否返回分销信息
        /// </summary>
        public bool Need_Distribution_Info { get; set; }

        public override string GetApiName()
        {
            return "wangpu/Order/DetailGet";
        }

        public override string GetMDApiName()
        {
            return "orderDetailGet";
        }

        public override string GetApiVsersion()
        {
            return "1_0";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary txtParams = new MDictionary();
            txtParams.Add("order_no", this.OrderId);
            txtParams.Add("order_fields", this.Order_Fields);
            txtParams.Add("order_detail_fields", this.Order_Detail_Fields);
            txtParams.Add("need_distribution_info", this.Need_Distribution_Info);
            if (this.BusinessParams != null)
                txtParams.AddAll(this.BusinessParams);
            return txtParams;
        }

        public override void Validate()
        {
        }
    }

    /// <summary>
    /// 获取符合条件的订单列表
    /// </summary>
    public class OrderListGetRequest : BaseRequest<OrderListGetResponse>
    {
        public override string GetApiName()
        {
            return "wangpu/Order/ListGet";
        }

        public override string GetMDApiName()
        {
            return "orderListGet";
        }

        public override string GetApiVsersion()
        {
            return "1_0";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary txtParams = new MDictionary();
            if (this.BusinessParams != null)
                txtParams.AddAll(this.BusinessParams);
            return txtParams;
        }

        public override void Validate()
        {
        }
    }

    /// <summary>
    /// 订单备注更新
    /// </summary>
    public class OrderMemoUpdateRequest : BaseRequest<OrderMemoUpdateResponse>
    {
        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderId { get; set; }

        /// <summary>
        /// 卖家备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 旗帜备注
        /// </summary>
        public string Order_Flag_Memo { get; set; }

        /// <summary>
        /// 旗帜
        /// </summary>
        public int Order_Flag { get; set; }

        /// <summary>
        /// 更新人
        /// </summary>
        public string Update_Man { get; set; }

        public override string GetApiName()
        {
            return "wangpu/Order/MemoUpdate";
        }

        public override string GetMDApiName()
        {
            return "orderMemoUpdate";
        }

        public override string GetApiVsersion()
        {
            return "1_0";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary txtParams = new MDictionary();
            txtParams.Add("order_no", this.OrderId);
            txtParams.Add("remark", this.Remark);
            txtParams.Add("order_flag_memo", this.Order_Flag_Memo);
            txtParams.Add("order_flag", this.Order_Flag);
            txtParams.Add("update_man", this.Update_Man);
            if (this.BusinessParams != null)
                txtParams.AddAll(this.BusinessParams);
            return txtParams;
        }

        public override void Validate()
        {
        }
    }

    /// <summary>
    /// 订单信息全量查询（按创建时间或更新时间分页）
    /// </summary>
    public class OrderFullInfoGetPagingRequest : BaseRequest<OrderFullInfoGetPagingResponse>
    {
        public int Page { get; set; }

        public int PageSize { get; set; }

        /// <summary>
        /// 创建时间起
        /// </summary>
        public DateTime? CtimeStart { get; set; }

        /// <summary>
        /// 创建时间止
        /// </summary>
        public DateTime? CtimEnd { get; set; }

        /// <summary>
        /// 更新时间起
        /// </summary>
        public DateTime? UptimeStart { get; set; }

        /// <summary>
        /// 更新时间止
        /// </summary>
        public DateTime? UptimeEnd { get; set; }

        public string Order_No { get; set; }

        public string Order_Status { get; set; }

        public string Pay_Status { get; set; }

        public string Delivery_Status { get; set; }

        public string Order_Source { get; set; }

        public bool Need_Distribution_Info { get; set; }

        public override string GetApiName()
        {
            return "wangpu/Order/FullInfoGetPaging";
        }

        public override string GetMDApiName()
        {
            return "orderFullInfoGetPaging";
        }

        public override string GetApiVsersion()
        {
            return "1_0";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary txtParams = new MDictionary();
            txtParams.Add("page_no", this.Page);
            txtParams.Add("page_size", this.PageSize);
            txtParams.Add("create_begin_time", this.CtimeStart);
            txtParams.Add("create_end_time", this.CtimEnd);
            txtParams.Add("update_begin_time", this.UptimeStart);
            txtParams.Add("update_end_time", this.UptimeEnd);
            txtParams.Add("order_no", this.Order_No);
            txtParams.Add("order_status", this.Order_Status);
            txtParams.Add("pay_status", this.Pay_Status);
            txtParams.Add("delivery_status", this.Delivery_Status);
            txtParams.Add("order_source", this.Order_Source);
            txtParams.Add("need_distribution_info", this.Need_Distribution_Info);
            if (this.BusinessParams != null)
                txtParams.AddAll(this.BusinessParams);
            return txtParams;
        }

        public override void Validate()
        {
        }
    }

    /// <summary>
    /// 单个订单全量信息查询
    /// </summary>
    public class OrderFullInfoGetHighlyRequest : BaseRequest<OrderFullInfoGetHighlyResponse>
    {
        public string Order_No { get; set; }

        public bool Need_Distribution_Info { get; set; }

        public override string GetApiName()
        {
            return "wangpu/Order/FullInfoGetHighly";
        }

        public override string GetMDApiName()
        {
            return "orderFullInfoGetHighly";
        }

        public override string GetApiVsersion()
        {
            return "1_0";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary txtParams = new MDictionary();
            txtParams.Add("order_no", this.Order_No);
            txtParams.Add("need_distribution_info", this.Need_Distribution_Info);
            if (this.BusinessParams != null)
                txtParams.AddAll(this.BusinessParams);
            return txtParams;
        }

        public override void Validate()
        {
        }
    }
}

namespace TaltaRen.Response.Order
{
    /// <summary>
    /// 订单发货的响应（调用方只读取基类的状态）。
    /// </summary>
    public class OrderDeliverResponse : MResponse
    {
    }

    /// <summary>
    /// 订单列表的响应（调用方只读取基类的状态）。
    /// </summary>
    public class OrderListGetResponse : MResponse
    {
    }

    /// <summary>
    /// 订单备注更新的响应（调用方只读取基类的状态）。
    /// </summary>
    public class OrderMemoUpdateResponse : MResponse
    {
    }

    /// <summary>
    /// 订单全量分页查询的响应
    /// </summary>
    public class OrderFullInfoGetPagingResponse : MResponse
    {
        [XmlElement("data")]
        public OrderFullInfoPage Response { get; set; }
    }

    /// <summary>
    /// 单个订单全量信息的响应
    /// </summary>
    public class OrderFullInfoGetHighlyResponse : MResponse
    {
        [XmlElement("data")]
        public OrderFullInfoList Response { get; set; }
    }
}

namespace TaltaRen.Domain.Order
{
    /// <summary>
    /// 一页订单：总数、页数与订单列表。
    /// </summary>
    public class OrderFullInfoPage : MObject
    {
        [XmlElement("total_num")]
        public long TotalNum { get; set; }

        [XmlElement("page_count")]
        public long Page_Count { get; set; }

        [XmlArray("info_list")]
        public List<OrderFullInfoList> InfoList { get; set; }
    }

    /// <summary>
    /// 订单全量信息
    /// </summary>
    /// <summary>
    /// 订单全量信息（分页查询与按单号查询的一项）：订单、收货人、物流与商品。
    /// </summary>
    public class OrderFullInfoList : MObject
    {
        [XmlElement("order_no")]
        public string Order_No { get; set; }

        [XmlElement("order_id")]
        public string Order_Id { get; set; }

        [XmlElement("order_status")]
        public string Order_Status { get; set; }

        [XmlElement("pay_status")]
        public string Pay_Status { get; set; }

        [XmlElement("delivery_status")]
        public string Delivery_Status { get; set; }

        [XmlElement("order_source")]
        public string Order_Source { get; set; }

        [XmlElement("is_supplier_delivery")]
        public string Is_Supplier_Delivery { get; set; }

        [XmlElement("real_amount")]
        public string Real_Amount { get; set; }

        [XmlElement("delivery_amount")]
        public string Delivery_Amount { get; set; }

        [XmlElement("create_time")]
        public string Create_Time { get; set; }

        [XmlElement("pay_time")]
        public string Pay_Time { get; set; }

        [XmlElement("delivery_time")]
        public string Delivery_Time { get; set; }

        [XmlElement("order_flag_memo")]
        public string Order_Flag_Memo { get; set; }

        [XmlElement("remark")]
        public string Remark { get; set; }

        [XmlElement("receiver_name")]
        public string Receiver_Name { get; set; }

        [XmlElement("receiver_tel")]
        public string Receiver_Tel { get; set; }

        [XmlElement("receiver_address")]
        public string Receiver_Address { get; set; }

        [XmlElement("express_no")]
        public string Express_No { get; set; }

        [XmlElement("carrier_name")]
        public string Carrier_Name { get; set; }

        [XmlArray("detail_goods")]
        public List<FullOrderDetailesGoods> DetailGoods { get; set; }
    }

    /// <summary>
    /// 订单全量信息中的一件商品。
    /// </summary>
    public class FullOrderDetailesGoods : MObject
    {
        [XmlElement("order_detail_id")]
        public string Order_Detail_Id { get; set; }

        [XmlElement("sku_code")]
        public string Sku_Code { get; set; }

        [XmlElement("sku_name")]
        public string Sku_Name { get; set; }

        [XmlElement("qty")]
        public string Qty { get; set; }

        [XmlElement("price")]
        public string Price { get; set; }

        [XmlElement("return_type")]
        public string Return_Type { get; set; }

        [XmlElement("return_status")]
        public string Return_Status { get; set; }
    }

    /// <summary>
    /// 一条发货信息
    /// </summary>
    public class Deliveries : MObject
    {
        [XmlElement("order_no")]
        public string Order_No { get; set; }

        [XmlElement("need_delivery")]
        public bool Need_Delivery { get; set; }

        [XmlElement("carrier_code")]
        public string Carrier_Code { get; set; }

        [XmlElement("carrier_name")]
        public string Carrier_Name { get; set; }

        [XmlElement("express_no")]
        public string Express_No { get; set; }

        [XmlElement("sender_name")]
        public string Sender_Name { get; set; }

        [XmlElement("sender_tel")]
        public string Sender_Tel { get; set; }

        [XmlElement("sender_address")]
        public string Sender_Address { get; set; }
    }
}
