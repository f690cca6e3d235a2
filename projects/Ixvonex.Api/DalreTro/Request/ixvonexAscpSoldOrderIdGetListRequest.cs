/*
 * Builds the paged ixvonex.ascp.soldOrderId.getList query on the com.ixvonex.trade path. The time
 * bounds are optional and the rest always sent. createStart and createEnd are raw longs, not
 * DateTime, so they are never passed through GetStandardTime.
 */
using System.Collections.Generic; 
using Ixvonex.Api; 
using Ixvonex.Api.Request; 
using DalreTro.Response;
using DalreTro.Response.C2M;

namespace DalreTro.Request { 
    public class ixvonexAscpSoldOrderIdGetListRequest : IIxvonexRequest<ixvonexAscpSoldOrderIdGetListResponse>
    {
        /// <summary>
        /// createStart
        /// </summary>
        public long createStart { get; set; }

        /// <summary>
        /// createEnd
        /// </summary>
        public long createEnd { get; set; }

        /// <summary>
        /// name
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// mobilephone
        /// </summary>
        public string mobilephone { get; set; }

        /// <summary>
        /// pageNo
        /// </summary>
        public int pageNo { get; set; }

        /// <summary>
        /// pageSize
        /// </summary>
        public int pageSize { get; set; }


        #region IIxvonexRequest Members

        public string GetApiName()
        {
            return "ixvonex.ascp.soldOrderId.getList";
        }

        public string GetParamUrl()
        {
            return "param2/1/com.ixvonex.trade";
        }

        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary param = new IxvonexDictionary();
            // A bound is only added when it is above 0, so the default 0 means no bound. For
            // example, createStart 0 and createEnd 5 yields only createEnd. A negative value is
            // dropped in the same way.
            if (createStart > 0)
            {
                param.Add("createStart", this.createStart);
            }
            if (createEnd > 0)
            {
                param.Add("createEnd", this.createEnd);
            }
            // From here on every field is added unconditionally: name and mobilephone even when
            // null, and pageNo and pageSize even when 0.
            param.Add("name", this.name);
            param.Add("mobilephone", this.mobilephone);
            param.Add("pageNo", this.pageNo);
            param.Add("pageSize", this.pageSize);
            return param;
        }
        #endregion
    }
} 
