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
    /// 订单详情（调用方传给保存方法）
    /// </summary>
    public class OrderDetailOrder
    {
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
        public LogisticsTraceSearchResponseChild Response { get; set; }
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
