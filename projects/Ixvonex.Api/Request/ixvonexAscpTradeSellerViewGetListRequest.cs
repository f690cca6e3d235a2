/*
 * Builds the paged ixvonex.ascp.trade.sellerView.getList query on the com.ixvonex.trade path.
 * Status and paging are always added, while the modification-time bounds are optional and
 * formatted by GetStandardTime.
 */
using System.Collections.Generic; 
using Ixvonex.Api; 
using Ixvonex.Api.Request; 
using Ixvonex.Api.Response;
using Newtonsoft.Json;
using System;
namespace Ixvonex.Api.Request { 
    
    public class ixvonexAscpTradeSellerViewGetListRequest : IIxvonexRequest<ixvonexAscpTradeSellerViewGetListResponse>
    {
        /// <summary>
        /// orderStatus
        /// </summary>
        public string OrderStatus { get; set; }

        /// <summary>
        /// pageSize
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// page
        /// </summary>
        public int Page { get; set; }

        /// <summary>
        /// modifyStartTime
        /// </summary>
        public DateTime ModifyStartTime { get; set; }

        /// <summary>
        /// modifyEndTime
        /// </summary>
        public DateTime ModifyEndTime { get; set; }

        #region IIxvonexRequest Members

        public string GetApiName()
        {
            return "ixvonex.ascp.trade.sellerView.getList";
        }

        public string GetParamUrl()
        {
            return "param2/1/com.ixvonex.trade";
        }

        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary param = new IxvonexDictionary();
			param.Add("orderStatus", this.OrderStatus);
			// PageSize and Page are sent even when 0. Only the two DateTime bounds below are
			// conditional.
			param.Add("pageSize", this.PageSize);
			param.Add("page", this.Page);
			// An unset DateTime is DateTime.MinValue and is skipped, so either bound may be
			// omitted on its own. For example, setting only ModifyEndTime sends just
			// modifyEndTime.
			if (ModifyStartTime > DateTime.MinValue)
			{
				param.Add("modifyStartTime", Ixvonex.Api.Util.IxvonexUtils.GetStandardTime(this.ModifyStartTime));
			}
			if (ModifyEndTime > DateTime.MinValue)
			{
				param.Add("modifyEndTime", Ixvonex.Api.Util.IxvonexUtils.GetStandardTime(this.ModifyEndTime));
			}
            return param;
        }
        #endregion
    }
} 
