/*
 * Builds the paged ixvonex.coupon.read query on the com.ixvonex.product path, answered by
 * CouponReadGetResponse. The four int fields and four time strings are all copied unconditionally.
 */
using System.Collections.Generic; 
using Ixvonex.Api; 
using Ixvonex.Api.Request; 
using Ixvonex.Api.Response;
using Newtonsoft.Json;
namespace Ixvonex.Api.Request { 
    
    public class CouponReadRequest : IIxvonexRequest<CouponReadGetResponse>
    {
        /// <summary>
        /// couponType
        /// </summary>
        public int CouponType { get; set; }

        /// <summary>
        /// couponStartTimeS
        /// </summary>
        public string CouponStartTimeS { get; set; }

        /// <summary>
        /// pageSize
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// pageIndex
        /// </summary>
        public int PageIndex { get; set; }

        /// <summary>
        /// status
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// couponEndTimeS
        /// </summary>
        public string couponEndTimeS { get; set; }

        /// <summary>
        /// couponStartTimeE
        /// </summary>
        public string couponStartTimeE { get; set; }

        /// <summary>
        /// couponEndTimeE
        /// </summary>
        public string couponEndTimeE { get; set; }

        #region IIxvonexRequest Members

        public string GetApiName()
        {
            return "ixvonex.coupon.read";
        }

        public string GetParamUrl()
        {
            return "param2/1/com.ixvonex.product";
        }

        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary param = new IxvonexDictionary();
            // CouponType, PageSize, PageIndex and Status are ints with no guard, so unset ones are
            // sent as 0 rather than omitted.
            param.Add("couponType", this.CouponType);
            // The four coupon time bounds are strings passed through unformatted, unlike the
            // DateTime requests that go through GetStandardTime. The caller must supply them in
            // the service's format.
            param.Add("couponStartTimeS", this.CouponStartTimeS);
            param.Add("pageSize", this.PageSize);
            param.Add("pageIndex", this.PageIndex);
            param.Add("status", this.Status);            
            param.Add("couponEndTimeS", this.couponEndTimeS);
            param.Add("couponStartTimeE", this.couponStartTimeE);
            param.Add("couponEndTimeE", this.couponEndTimeE);

            return param;
        }
        #endregion
    }
} 
