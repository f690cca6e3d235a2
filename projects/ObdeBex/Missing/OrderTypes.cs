// Request, response and data types of this marketplace client that no part holds, written from what the callers set and read.

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using ObdeBex.Response.Order;
using ObdeBex.Response.Item;
using ObdeBex.Response.Logistics;
using ObdeBex.Response.Secret;

namespace ObdeBex.Request.Order
{
    /// <summary>
    /// 订单发货（有物流或无需物流）
    /// </summary>
    public class OrderDeliverRequest : BaseRequest<OrderDeliverResponse>
    {
        public string Tid { get; set; }

        public string IsNoExpress { get; set; }

        public string OutStype { get; set; }

        public string OutSid { get; set; }

        public override string GetApiName()
        {
            return "garrerix.logistics.online.confirm/3.0.0";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary txtParams = new MDictionary();
            txtParams.Add("tid", this.Tid);
            txtParams.Add("is_no_express", this.IsNoExpress);
            txtParams.Add("out_stype", this.OutStype);
            txtParams.Add("out_sid", this.OutSid);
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
    /// 单个订单详情
    /// </summary>
    public class OrderDetailGetRequest : BaseRequest<OrderDetailGetResponse>
    {
        public string Tid { get; set; }

        public override string GetApiName()
        {
            return "garrerix.trade.get/4.0.0";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary txtParams = new MDictionary();
            txtParams.Add("tid", this.Tid);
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
    /// 按状态与时间分页查询卖出的订单
    /// </summary>
    public class OrderListGetRequest : BaseRequest<OrderListGetResponse>
    {
        public string Status { get; set; }

        public long PageNo { get; set; }

        public long PageSize { get; set; }

        public DateTime? StartCreated { get; set; }

        public DateTime? EndCreated { get; set; }

        public DateTime? StartUpdate { get; set; }

        public DateTime? EndUpdate { get; set; }

        public bool UseHasNext { get; set; }

        public string Tid { get; set; }

        public override string GetApiName()
        {
            return "garrerix.trades.sold.get/4.0.0";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary txtParams = new MDictionary();
            txtParams.Add("status", this.Status);
            txtParams.Add("page_no", this.PageNo);
            txtParams.Add("page_size", this.PageSize);
            txtParams.Add("start_created", this.StartCreated);
            txtParams.Add("end_created", this.EndCreated);
            txtParams.Add("start_update", this.StartUpdate);
            txtParams.Add("end_update", this.EndUpdate);
            txtParams.Add("use_has_next", this.UseHasNext);
            txtParams.Add("tid", this.Tid);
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
    /// 确认订单
    /// </summary>
    public class OrderConfirmRequest : BaseRequest<OrderConfirmResponse>
    {
        public override string GetApiName()
        {
            return "garrerix.trade.confirm/3.0.0";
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
    /// 修改订单卖家备注与旗帜
    /// </summary>
    public class OrderMemoUpdateRequest : BaseRequest<OrderMemoUpdateResponse>
    {
        public string Tid { get; set; }

        public string Memo { get; set; }

        public string Flag { get; set; }

        public override string GetApiName()
        {
            return "garrerix.trade.memo.update/3.0.0";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary txtParams = new MDictionary();
            txtParams.Add("tid", this.Tid);
            txtParams.Add("memo", this.Memo);
            txtParams.Add("flag", this.Flag);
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

namespace ObdeBex.Request.Item
{
    /// <summary>
    /// 单个商品详情
    /// </summary>
    public class ItemGetRequest : BaseRequest<ItemGetResponse>
    {
        public override string GetApiName()
        {
            return "garrerix.item.get/3.0.0";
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
}

namespace ObdeBex.Request.Logistics
{
    /// <summary>
    /// 运费模板列表
    /// </summary>
    public class LogisticsFreightTemplatesGetRequest : BaseRequest<LogisticsFreightTemplatesGetResponse>
    {
        public override string GetApiName()
        {
            return "garrerix.logistics.template.search/3.0.0";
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
    /// 订单物流轨迹
    /// </summary>
    public class LogisticsTraceSearchRequest : BaseRequest<LogisticsTraceSearchResponse>
    {
        public string Tid { get; set; }

        public override string GetApiName()
        {
            return "garrerix.logistics.trace.search/1.0.0";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary txtParams = new MDictionary();
            txtParams.Add("tid", this.Tid);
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

namespace ObdeBex.Request.Secret
{
    /// <summary>
    /// 批量判断数据是否为密文
    /// </summary>
    public class SecretVerifyIsEncryptListRequest : BaseRequest<SecretVerifyIsEncryptListResponse>
    {
        public List<string> sources { get; set; }

        public override string GetApiName()
        {
            return "garrerix.cloud.secret.is.encrypted.batch/1.0.0";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary txtParams = new MDictionary();
            if (this.sources != null)
            {
                txtParams.Add("sources", string.Join(",", this.sources));
            }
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

namespace ObdeBex.Response.Order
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
        [JsonProperty("response")]
        public OrderDetailGetResult Response { get; set; }
    }

    /// <summary>
    /// OrderListGetResponse 接口的响应
    /// </summary>
    public class OrderListGetResponse : MResponse
    {
        [JsonProperty("response")]
        public OrderListGetResult Response { get; set; }
    }

    /// <summary>
    /// OrderConfirmResponse 接口的响应
    /// </summary>
    public class OrderConfirmResponse : MResponse
    {
    }

    /// <summary>
    /// OrderMemoUpdateResponse 接口的响应
    /// </summary>
    public class OrderMemoUpdateResponse : MResponse
    {
    }

    /// <summary>
    /// 单个订单详情的结果
    /// </summary>
    public class OrderDetailGetResult
    {
        [JsonProperty("full_order_info")]
        public OrderDetailOrder OrderDetailOrder { get; set; }
    }

    /// <summary>
    /// 订单详情（调用方传给保存方法）：订单、买家、收货地址、备注、金额与商品明细
    /// </summary>
    public class OrderDetailOrder
    {
        [JsonProperty("order_info")]
        public OrderInfo OrderInfo { get; set; }

        [JsonProperty("buyer_info")]
        public BuyerInfo BuyerInfo { get; set; }

        [JsonProperty("address_info")]
        public AddressInfo AddressInfo { get; set; }

        [JsonProperty("remark_info")]
        public RemarkInfo RemarkInfo { get; set; }

        [JsonProperty("pay_info")]
        public PayInfo PayInfo { get; set; }

        [JsonProperty("orders")]
        public List<OrderItem> Orders { get; set; }
    }

    /// <summary>
    /// 订单：订单号、状态、退款状态（无退款时没有）、时间（yyyy-MM-dd HH:mm:ss）、配送方式（0 快递，1 到店自提，2 同城配送）
    /// </summary>
    public class OrderInfo
    {
        [JsonProperty("tid")]
        public string Tid { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("refund_state")]
        public int? RefundState { get; set; }

        [JsonProperty("created")]
        public string Created { get; set; }

        [JsonProperty("update_time")]
        public string UpdateTime { get; set; }

        [JsonProperty("pay_time")]
        public string PayTime { get; set; }

        [JsonProperty("consign_time")]
        public string ConsignTime { get; set; }

        [JsonProperty("express_type")]
        public int ExpressType { get; set; }

        [JsonProperty("pay_type")]
        public int PayType { get; set; }
    }

    public class BuyerInfo
    {
        [JsonProperty("buyer_nick")]
        public string BuyerNick { get; set; }

        [JsonProperty("buyer_phone")]
        public string BuyerPhone { get; set; }
    }

    public class AddressInfo
    {
        [JsonProperty("receiver_name")]
        public string ReceiverName { get; set; }

        [JsonProperty("receiver_tel")]
        public string ReceiverTel { get; set; }

        [JsonProperty("delivery_province")]
        public string DeliveryProvince { get; set; }

        [JsonProperty("delivery_city")]
        public string DeliveryCity { get; set; }

        [JsonProperty("delivery_district")]
        public string DeliveryDistrict { get; set; }

        [JsonProperty("delivery_address")]
        public string DeliveryAddress { get; set; }

        [JsonProperty("delivery_postal_code")]
        public string DeliveryPostalCode { get; set; }
    }

    /// <summary>
    /// 买家留言、卖家备注与星标（旗帜）
    /// </summary>
    public class RemarkInfo
    {
        [JsonProperty("buyer_message")]
        public string BuyerMessage { get; set; }

        [JsonProperty("trade_memo")]
        public string TradeMemo { get; set; }

        [JsonProperty("star")]
        public int Star { get; set; }
    }

    /// <summary>
    /// 金额（元）
    /// </summary>
    public class PayInfo
    {
        [JsonProperty("payment")]
        public decimal Payment { get; set; }

        [JsonProperty("post_fee")]
        public decimal PostFee { get; set; }

        [JsonProperty("total_fee")]
        public decimal TotalFee { get; set; }
    }

    /// <summary>
    /// 订单中的一个商品（子订单）
    /// </summary>
    public class OrderItem
    {
        [JsonProperty("oid")]
        public string Oid { get; set; }

        [JsonProperty("item_id")]
        public string ItemId { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("num")]
        public int Num { get; set; }

        [JsonProperty("price")]
        public decimal Price { get; set; }

        [JsonProperty("payment")]
        public decimal Payment { get; set; }

        [JsonProperty("outer_item_id")]
        public string OuterItemId { get; set; }

        [JsonProperty("outer_sku_id")]
        public string OuterSkuId { get; set; }

        [JsonProperty("sku_properties_name")]
        public string SkuPropertiesName { get; set; }

        [JsonProperty("pic_path")]
        public string PicPath { get; set; }
    }

    /// <summary>
    /// 订单列表的结果：总数与当页订单
    /// </summary>
    public class OrderListGetResult
    {
        [JsonProperty("total_results")]
        public long TotalResults { get; set; }

        [JsonProperty("full_order_info_list")]
        public List<OrderListGetResponseChildResult> Info { get; set; }
    }

    /// <summary>
    /// 列表中的一个订单
    /// </summary>
    public class OrderListGetResponseChildResult
    {
        [JsonProperty("full_order_info")]
        public OrderDetailOrder FullOrderInfo { get; set; }
    }
}

namespace ObdeBex.Response.Item
{
    /// <summary>
    /// ItemGetResponse 接口的响应
    /// </summary>
    public class ItemGetResponse : MResponse
    {
    }
}

namespace ObdeBex.Response.Logistics
{
    /// <summary>
    /// LogisticsFreightTemplatesGetResponse 接口的响应
    /// </summary>
    public class LogisticsFreightTemplatesGetResponse : MResponse
    {
    }

    /// <summary>
    /// LogisticsTraceSearchResponse 接口的响应
    /// </summary>
    public class LogisticsTraceSearchResponse : MResponse
    {
        [JsonProperty("data")]
        public TradeLogisticsTrack Response { get; set; }
    }
}

namespace ObdeBex.Response.Secret
{
    /// <summary>
    /// SecretVerifyIsEncryptListResponse 接口的响应
    /// </summary>
    public class SecretVerifyIsEncryptListResponse : MResponse
    {
        [JsonProperty("code")]
        public int code { get; set; }

        [JsonProperty("data")]
        public IDictionary<string,bool> data { get; set; }

        [JsonProperty("success")]
        public string success { get; set; }

        [JsonProperty("message")]
        public string message { get; set; }
    }
}
