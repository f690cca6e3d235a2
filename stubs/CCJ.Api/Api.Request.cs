// Stand-in for the Chuchujie open-platform client SDK (CCJ.Api): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace CCJ.Api.Request
{
    /// <summary>OrderDeliveryRequest</summary>
    public class OrderDeliveryRequest : CCJ.Api.Request.BaseRequest<CCJ.Api.Response.OrderDeliveryResponse>
    {
        /// <summary>订单号</summary>
        public string OrderCode { get; set; }

        /// <summary>快递单号</summary>
        public string ExpressNo { get; set; }

        /// <summary>快递公司</summary>
        public string ExpressCompanyCode { get; set; }

        /// <summary>接口名</summary>
        public override string GetApiName()
        {
            return "sqe/Order/api_order_shipping_v2";
        }

        /// <summary>业务参数</summary>
        public override IDictionary<string, string> GetParameters()
        {
            return Fields("express_no", ExpressNo, "express_company", ExpressCompanyCode, "oid", OrderCode);
        }
    }

    /// <summary>OrdersGetRequest</summary>
    public class OrdersGetRequest : CCJ.Api.Request.BaseRequest<CCJ.Api.Response.OrdersGetResponse>
    {
        /// <summary>订单状态</summary>
        public string OrderStatus { get; set; }

        /// <summary>下单时间起（yyyy-MM-dd HH:mm:ss）</summary>
        public string StartTime { get; set; }

        /// <summary>下单时间止</summary>
        public string EndTime { get; set; }

        /// <summary>页码（从 0 起）</summary>
        public int? CurPage { get; set; }

        /// <summary>每页条数</summary>
        public int? PageSize { get; set; }

        /// <summary>订单号</summary>
        public string OrderCode { get; set; }

        /// <summary>接口名</summary>
        public override string GetApiName()
        {
            return "sqe/Order/get_order_list_v2";
        }

        /// <summary>业务参数</summary>
        public override IDictionary<string, string> GetParameters()
        {
            return Fields("ctime_start", StartTime, "ctime_end", EndTime, "order_id", OrderCode, "page", CurPage, "page_size", PageSize, "status", OrderStatus);
        }
    }

    /// <summary>ProductSearchListRequest</summary>
    public class ProductSearchListRequest : CCJ.Api.Request.BaseRequest<CCJ.Api.Response.ProductSearchListResponse>
    {
        /// <summary>GoodsId</summary>
        public string GoodsId { get; set; }

        /// <summary>接口名</summary>
        public override string GetApiName()
        {
            return "sqe/Order/get_goodsinfo_for_key";
        }

        /// <summary>业务参数</summary>
        public override IDictionary<string, string> GetParameters()
        {
            return Fields("goods_id", GoodsId);
        }
    }
}
