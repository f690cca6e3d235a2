using System; 
using System.Collections.Generic; 
using Ixvonex.Api; 
using Ixvonex.Api.Request; 
using DalreTro.Response;
namespace DalreTro.Request { 
    
    /// <summary>
    /// Seller-side paged order list. The four DateTime filters are sent only when they are set. All
    /// the other fields are always passed to Add.
    /// </summary>
    public class ixvonexTradeEcGetOrderListSellerViewRequest : IIxvonexRequest<ixvonexTradeEcGetOrderListSellerViewResponse>
    {
        /// <summary>
        /// createStartTime
        /// </summary>
        public DateTime createStartTime { get; set; }

        /// <summary>
        /// createEndTime
        /// </summary>
        public DateTime createEndTime { get; set; }

        /// <summary>
        /// modifyStartTime
        /// </summary>
        public DateTime modifyStartTime { get; set; }

        /// <summary>
        /// modifyEndTime
        /// </summary>
        public DateTime modifyEndTime { get; set; }

        /// <summary>
        /// page
        /// </summary>
        public int page { get; set; }

        /// <summary>
        /// pageSize
        /// </summary>
        public int pageSize { get; set; }

        /// <summary>
        /// orderStatus
        /// </summary>
        public string orderStatus { get; set; }

        /// <summary>
        /// refundStatus
        /// </summary>
        public string refundStatus { get; set; }

        /// <summary>
        /// buyerMemberId
        /// </summary>
        public string buyerMemberId { get; set; }

        /// <summary>
        /// buyerLoginId
        /// </summary>
        public string buyerLoginId { get; set; }

        /// <summary>
        /// tradeType
        /// </summary>
        public string tradeType { get; set; }

        /// <summary>
        /// bizTypes
        /// </summary>
        public string[] bizTypes { get; set; }

        /// <summary>
        /// isHis
        /// </summary>
        public bool isHis { get; set; }

        /// <summary>
        /// productName
        /// </summary>
        public string productName { get; set; }

        /// <summary>
        /// needBuyerAddressAndPhone
        /// </summary>
        public string needBuyerAddressAndPhone { get; set; }

        /// <summary>
        /// needMemoInfo
        /// </summary>
        public string needMemoInfo { get; set; }

        /// <summary>
        /// tousuStatus
        /// </summary>
        public string tousuStatus { get; set; }

        /// <summary>
        /// buyerRateStatus
        /// </summary>
        public string buyerRateStatus { get; set; }

        /// <summary>
        /// sellerRateStatus
        /// </summary>
        public string sellerRateStatus { get; set; }

        /// <summary>
        /// needCheckSend
        /// </summary>
        public string needCheckSend { get; set; }


        #region IIxvonexRequest Members

        public string GetApiName()
        {
            return "ixvonex.trade.ec.getOrderList.sellerView";
        }

        public string GetParamUrl()
        {
            return "param2/1/com.ixvonex.trade";
        }

        /// <summary>
        /// The time filters are formatted by IxvonexUtils.GetStandardTime rather than sent as
        /// DateTime values, so the wire format comes from that helper.
        /// </summary>
        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary param = new IxvonexDictionary();
            // An unset DateTime equals DateTime.MinValue. Only a later value is sent, which keeps
            // an untouched filter out of the request instead of sending year 1.
            if (createStartTime > DateTime.MinValue)
            {
                param.Add("createStartTime", Ixvonex.Api.Util.IxvonexUtils.GetStandardTime(this.createStartTime));
            }
            if (createEndTime > DateTime.MinValue)
            {
                param.Add("createEndTime", Ixvonex.Api.Util.IxvonexUtils.GetStandardTime(this.createEndTime));
            }
            if (modifyStartTime > DateTime.MinValue)
            {
                param.Add("modifyStartTime", Ixvonex.Api.Util.IxvonexUtils.GetStandardTime(this.modifyStartTime));
            }
            if (modifyEndTime > DateTime.MinValue)
            {
                param.Add("modifyEndTime", Ixvonex.Api.Util.IxvonexUtils.GetStandardTime(this.modifyEndTime));
            }
            // page and pageSize are ints and are always passed. An unset one goes out as 0.
            param.Add("page", this.page);
            param.Add("pageSize", this.pageSize);
            param.Add("orderStatus", this.orderStatus);
            param.Add("refundStatus", this.refundStatus);
            param.Add("buyerMemberId", this.buyerMemberId);
            param.Add("buyerLoginId", this.buyerLoginId);
            param.Add("tradeType", this.tradeType);
            // bizTypes is an array and is handed to Add as-is. Its conversion to a string depends
            // on the IxvonexDictionary overload.
            param.Add("bizTypes", this.bizTypes);
            // isHis is a bool, so it is always passed, as false when unset.
            param.Add("isHis", this.isHis);
            param.Add("productName", this.productName);
            param.Add("needBuyerAddressAndPhone", this.needBuyerAddressAndPhone);
            param.Add("needMemoInfo", this.needMemoInfo);
            param.Add("tousuStatus", this.tousuStatus);
            param.Add("buyerRateStatus", this.buyerRateStatus);
            param.Add("sellerRateStatus", this.sellerRateStatus);
            param.Add("needCheckSend", this.needCheckSend);

            return param;
        }
        #endregion
    }
} 
