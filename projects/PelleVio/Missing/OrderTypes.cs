// Request, response and data types of this marketplace client that no part holds, written from what the callers set and read.

using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using PelleVio.Domain.Order;
using PelleVio.Response.Order;

namespace PelleVio.Request.Order
{
    /// <summary>
    /// 按下单或更新时间、订单类型分页取订单列表
    /// </summary>
    public class VOrderList1Request : BaseRequest<VorderList1Response>
    {
        public int PageNum { get; set; }

        public int PageSize { get; set; }

        public string OrderType { get; set; }

        public string Is_wei_order { get; set; }

        public DateTime? AddStart { get; set; }

        public DateTime? AddEnd { get; set; }

        public DateTime? UpdateStart { get; set; }

        public DateTime? UpdateEnd { get; set; }

        /// <summary>
        /// 接口版本，未设置时为 1.0
        /// </summary>
        public string ApiVersion { get; set; }

        public override string GetApiVsersion()
        {
            return string.IsNullOrEmpty(this.ApiVersion) ? base.GetApiVsersion() : this.ApiVersion;
        }

        public override string GetApiName()
        {
            return "selvefen.order.list.get";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            VDictionary txtParams = new VDictionary();
            txtParams.Add("page_num", this.PageNum);
            txtParams.Add("page_size", this.PageSize);
            txtParams.Add("order_type", this.OrderType);
            txtParams.Add("is_wei_order", this.Is_wei_order);
            txtParams.Add("add_start", this.AddStart);
            txtParams.Add("add_end", this.AddEnd);
            txtParams.Add("update_start", this.UpdateStart);
            txtParams.Add("update_end", this.UpdateEnd);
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
    /// 修改订单的物流信息
    /// </summary>
    public class VOrderExpressModifyRequest : BaseRequest<VOrderExpressModifyResponse>
    {
        public override string GetApiName()
        {
            return "selvefen.order.express.modify";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            VDictionary txtParams = new VDictionary();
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
    /// 修改订单价格
    /// </summary>
    public class VOrderPriceModifyRequest : BaseRequest<VOrderPriceModifyResponse>
    {
        public override string GetApiName()
        {
            return "selvefen.order.modify";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            VDictionary txtParams = new VDictionary();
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
    /// 同意订单退款
    /// </summary>
    public class VOrderRefundRequest : BaseRequest<VOrderRefundResponse>
    {
        public override string GetApiName()
        {
            return "selvefen.order.refund.accept";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            VDictionary txtParams = new VDictionary();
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
    /// 查询店铺订购的服务（版本与起止时间）
    /// </summary>
    public class VInfoRequest : BaseRequest<VInfoResponse>
    {
        public string param { get; set; }

        public override string GetApiName()
        {
            return "selvefen.vinfo.get";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            VDictionary txtParams = new VDictionary();
            txtParams.Add("param", this.param);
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

namespace PelleVio.Response.Order
{
    /// <summary>
    /// VInfoResponse 接口的响应
    /// </summary>
    public class VInfoResponse : VResponse
    {
        [XmlElement("result")]
        public VInfoResult result { get; set; }
    }

    /// <summary>
    /// VorderList1Response 接口的响应
    /// </summary>
    public class VorderList1Response : VResponse
    {
        [XmlElement("result")]
        public VOrderList Orders { get; set; }
    }

    /// <summary>
    /// VOrderExpressModifyResponse 接口的响应
    /// </summary>
    public class VOrderExpressModifyResponse : VResponse
    {
    }

    /// <summary>
    /// VOrderRefundResponse 接口的响应
    /// </summary>
    public class VOrderRefundResponse : VResponse
    {
    }
}

namespace PelleVio.Domain.Order
{
    /// <summary>
    /// 一页订单：总数与订单列表
    /// </summary>
    public class VOrderList : VObject
    {
        [XmlElement("total_num")]
        public long TotalNum { get; set; }

        [XmlArray("orders")]
        [XmlArrayItem("order")]
        public List<VOrderSimple> Orders { get; set; }
    }

    /// <summary>
    /// 订单列表中的一个订单（概要）
    /// </summary>
    public class VOrderSimple : VObject
    {
        [XmlElement("order_id")]
        public string OrderId { get; set; }
    }

    /// <summary>
    /// 订购的服务：版本与起止时间
    /// </summary>
    public class VInfoResult : VObject
    {
        [XmlElement("start_time")]
        public string startTime { get; set; }

        [XmlElement("end_time")]
        public string endTime { get; set; }

        [XmlElement("version")]
        public string version { get; set; }
    }
}
