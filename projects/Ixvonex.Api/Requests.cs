using System.Collections.Generic;
using Ixvonex.Api.Response;
using Ixvonex.Api.Util;

// Requests whose responses are in the first commit and whose callers (the shell and the tools) are too;
// the API name follows the class name as in the other requests (e.g. TradeOrderBatchRate -> trade.order.batch.rate),
// and the parameters are the properties that callers set.
namespace Ixvonex.Api.Request
{
    /// <summary>
    /// trade.order.list.get
    /// </summary>
    public class TradeOrderListGetRequest : IIxvonexRequest<TradeOrderListGetResponse>
    {
        public string GetApiName()
        {
            return "trade.order.list.get";
        }

        public string GetParamUrl()
        {
            return "param2/1/cn.ixvonex.open";
        }

        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary parameters = new IxvonexDictionary();
            return parameters;
        }
    }

    /// <summary>
    /// trade.order.detail.get
    /// </summary>
    public class TradeOrderDetailGetRequest : IIxvonexRequest<TradeOrderDetailGetResponse>
    {
        public string GetApiName()
        {
            return "trade.order.detail.get";
        }

        public string GetParamUrl()
        {
            return "param2/1/cn.ixvonex.open";
        }

        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary parameters = new IxvonexDictionary();
            return parameters;
        }
    }

    /// <summary>
    /// trade.order.list.get.old
    /// </summary>
    public class OldTradeOrderListGetRequest : IIxvonexRequest<OldTradeOrderListGetResponse>
    {
        public string OrderId { get; set; }

        public string SellerMemberId { get; set; }

        public int PageSize { get; set; }

        public string GetApiName()
        {
            return "trade.order.list.get.old";
        }

        public string GetParamUrl()
        {
            return "param2/1/cn.ixvonex.open";
        }

        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary parameters = new IxvonexDictionary();
            parameters.Add("orderId", this.OrderId);
            parameters.Add("sellerMemberId", this.SellerMemberId);
            parameters.Add("pageSize", this.PageSize);
            return parameters;
        }
    }

    /// <summary>
    /// trade.order.detail.get.old
    /// </summary>
    public class OldTradeOrderDetailGetRequest : IIxvonexRequest<OldTradeOrderDetailGetResponse>
    {
        public string GetApiName()
        {
            return "trade.order.detail.get.old";
        }

        public string GetParamUrl()
        {
            return "param2/1/cn.ixvonex.open";
        }

        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary parameters = new IxvonexDictionary();
            return parameters;
        }
    }

    /// <summary>
    /// offer.new
    /// </summary>
    public class OfferNewRequest : IIxvonexRequest<OfferNewResponse>
    {
        public string Offer { get; set; }

        public string GetApiName()
        {
            return "offer.new";
        }

        public string GetParamUrl()
        {
            return "param2/1/cn.ixvonex.open";
        }

        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary parameters = new IxvonexDictionary();
            parameters.Add("offer", this.Offer);
            return parameters;
        }
    }

    /// <summary>
    /// offer.modify
    /// </summary>
    public class OfferModifyRequest : IIxvonexRequest<OfferModifyResponse>
    {
        public string Offer { get; set; }

        public string GetApiName()
        {
            return "offer.modify";
        }

        public string GetParamUrl()
        {
            return "param2/1/cn.ixvonex.open";
        }

        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary parameters = new IxvonexDictionary();
            parameters.Add("offer", this.Offer);
            return parameters;
        }
    }

    /// <summary>
    /// offers.modify
    /// </summary>
    public class OffersModifyRequest : IIxvonexRequest<OffersModifyResponse>
    {
        public string GetApiName()
        {
            return "offers.modify";
        }

        public string GetParamUrl()
        {
            return "param2/1/cn.ixvonex.open";
        }

        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary parameters = new IxvonexDictionary();
            return parameters;
        }
    }

    /// <summary>
    /// offer.modify.stock
    /// </summary>
    public class OfferModifyStockRequest : IIxvonexRequest<OfferModifyStockResponse>
    {
        public string GetApiName()
        {
            return "offer.modify.stock";
        }

        public string GetParamUrl()
        {
            return "param2/1/cn.ixvonex.open";
        }

        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary parameters = new IxvonexDictionary();
            return parameters;
        }
    }

    /// <summary>
    /// offer.modify.increment
    /// </summary>
    public class OfferModifyIncrementRequest : IIxvonexRequest<OfferModifyIncrementResponse>
    {
        public string GetApiName()
        {
            return "offer.modify.increment";
        }

        public string GetParamUrl()
        {
            return "param2/1/cn.ixvonex.open";
        }

        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary parameters = new IxvonexDictionary();
            return parameters;
        }
    }

    /// <summary>
    /// offer.delete
    /// </summary>
    public class OfferDeleteRequest : IIxvonexRequest<OfferDeleteResponse>
    {
        public string GetApiName()
        {
            return "offer.delete";
        }

        public string GetParamUrl()
        {
            return "param2/1/cn.ixvonex.open";
        }

        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary parameters = new IxvonexDictionary();
            return parameters;
        }
    }

    /// <summary>
    /// logistics.trace.get
    /// </summary>
    public class LogisticsTraceGetRequest : IIxvonexRequest<LogisticsTraceGetResponse>
    {
        public long OrderId { get; set; }

        public string TradeSourceType { get; set; }

        public string GetApiName()
        {
            return "logistics.trace.get";
        }

        public string GetParamUrl()
        {
            return "param2/1/cn.ixvonex.open";
        }

        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary parameters = new IxvonexDictionary();
            parameters.Add("orderId", this.OrderId);
            parameters.Add("tradeSourceType", this.TradeSourceType);
            return parameters;
        }
    }

    /// <summary>
    /// logistics.orders.get
    /// </summary>
    public class LogisticsOrdersGetRequest : IIxvonexRequest<LogisticsOrdersGetResponse>
    {
        public string GetApiName()
        {
            return "logistics.orders.get";
        }

        public string GetParamUrl()
        {
            return "param2/1/cn.ixvonex.open";
        }

        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary parameters = new IxvonexDictionary();
            return parameters;
        }
    }

    /// <summary>
    /// logistics.offline.send
    /// </summary>
    public class LogisticsOfflineSendRequest : IIxvonexRequest<LogisticsOfflineSendResponse>
    {
        public string GetApiName()
        {
            return "logistics.offline.send";
        }

        public string GetParamUrl()
        {
            return "param2/1/cn.ixvonex.open";
        }

        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary parameters = new IxvonexDictionary();
            return parameters;
        }
    }

    /// <summary>
    /// logistics.dummy.send
    /// </summary>
    public class LogisticsDummySendRequest : IIxvonexRequest<LogisticsDummySendResponse>
    {
        public string GetApiName()
        {
            return "logistics.dummy.send";
        }

        public string GetParamUrl()
        {
            return "param2/1/cn.ixvonex.open";
        }

        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary parameters = new IxvonexDictionary();
            return parameters;
        }
    }

    /// <summary>
    /// logistics.companies.get
    /// </summary>
    public class LogisticsCompaniesGetRequest : IIxvonexRequest<LogisticsCompaniesGetResponse>
    {
        public string GetApiName()
        {
            return "logistics.companies.get";
        }

        public string GetParamUrl()
        {
            return "param2/1/cn.ixvonex.open";
        }

        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary parameters = new IxvonexDictionary();
            return parameters;
        }
    }

    /// <summary>
    /// product.attributes.get
    /// </summary>
    public class ProductAttributesGetRequest : IIxvonexRequest<ProductAttributesGetResponse>
    {
        public string GetApiName()
        {
            return "product.attributes.get";
        }

        public string GetParamUrl()
        {
            return "param2/1/cn.ixvonex.open";
        }

        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary parameters = new IxvonexDictionary();
            return parameters;
        }
    }

    /// <summary>
    /// ibank.image.upload：上传图片到图片空间的相册。
    /// </summary>
    public class IbankImageUploadRequest : IIxvonexUploadRequest<IbankImageUploadResponse>
    {
        public long AlbumId { get; set; }

        public string Name { get; set; }

        public FileItem ImageBytes { get; set; }

        public string GetApiName()
        {
            return "ibank.image.upload";
        }

        public string GetParamUrl()
        {
            return "param2/1/cn.ixvonex.open";
        }

        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary parameters = new IxvonexDictionary();
            parameters.Add("albumId", this.AlbumId);
            parameters.Add("name", this.Name);
            return parameters;
        }

        public IDictionary<string, FileItem> GetFileParameters()
        {
            IDictionary<string, FileItem> parameters = new Dictionary<string, FileItem>();
            parameters.Add("imageBytes", this.ImageBytes);
            return parameters;
        }
    }
}
