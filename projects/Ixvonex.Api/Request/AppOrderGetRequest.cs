/*
 * Builds the app.order.get query on the cn.ixvonex.open path. The string and int fields are copied
 * directly, and GmtCreate is included only when set, formatted through GetStandardTime.
 */
using System.Collections.Generic; 
using Ixvonex.Api; 
using Ixvonex.Api.Request; 
using Ixvonex.Api.Response;
using Newtonsoft.Json;
using System;
namespace Ixvonex.Api.Request { 
    
    public class AppOrderGetRequest : IIxvonexRequest<AppOrderGetResponse>
    {
        /// <summary>
        /// bizStatusExts
        /// </summary>
        public string BizStatusExts { get; set; }

        /// <summary>
        /// appKey
        /// </summary>
        public string AppKey { get; set; }

        /// <summary>
        /// gmtCreate
        /// </summary>
        public DateTime GmtCreate { get; set; }

        /// <summary>
        /// memberId
        /// </summary>
        public string MemberId { get; set; }

        /// <summary>
        /// bizStatusList
        /// </summary>
        public string BizStatusList { get; set; }

        /// <summary>
        /// pageSize
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// startIndex
        /// </summary>
        public int StartIndex { get; set; }

       

        #region IIxvonexRequest Members

        public string GetApiName()
        {
            return "app.order.get";
        }

        public string GetParamUrl()
        {
            return "param2/1/cn.ixvonex.open";
        }

        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary param = new IxvonexDictionary();
			param.Add("bizStatusExts", this.BizStatusExts);
			param.Add("appKey", this.AppKey);
			// GmtCreate defaults to DateTime.MinValue, which this test rejects, so an unset
			// creation time omits gmtCreate instead of sending the minimum date.
			if (GmtCreate > DateTime.MinValue)
			{
				param.Add("gmtCreate", Ixvonex.Api.Util.IxvonexUtils.GetStandardTime(this.GmtCreate));
			}
			param.Add("memberId", this.MemberId);
			param.Add("bizStatusList", this.BizStatusList);
			// PageSize and StartIndex have no guard, so an unconfigured request sends 0 for each.
			param.Add("pageSize", this.PageSize);
			param.Add("startIndex", this.StartIndex);
            return param;
        }
        #endregion
    }
} 
