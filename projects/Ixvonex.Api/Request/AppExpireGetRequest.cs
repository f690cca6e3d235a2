/*
 * Builds the app.expire.get query on the cn.ixvonex.open path. All fields are copied except
 * GmtServiceEnd, which is sent only when set and then formatted by GetStandardTime.
 */
using System.Collections.Generic; 
using Ixvonex.Api; 
using Ixvonex.Api.Request; 
using Ixvonex.Api.Response;
using Newtonsoft.Json;
using System;
namespace Ixvonex.Api.Request { 
    
    public class AppExpireGetRequest : IIxvonexRequest<AppExpireGetResponse>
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
        /// gmtServiceEnd
        /// </summary>
        public DateTime GmtServiceEnd { get; set; }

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
            return "app.expire.get";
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
			// An unset DateTime equals DateTime.MinValue and is skipped, so gmtServiceEnd is left
			// out rather than sent as the minimum date.
			if (GmtServiceEnd > DateTime.MinValue)
			{
				param.Add("gmtServiceEnd", Ixvonex.Api.Util.IxvonexUtils.GetStandardTime(this.GmtServiceEnd));
			}
			param.Add("memberId", this.MemberId);
			param.Add("bizStatusList", this.BizStatusList);
			// Unlike the date, PageSize and StartIndex are always added, so leaving them unset
			// sends 0 for both.
			param.Add("pageSize", this.PageSize);
			param.Add("startIndex", this.StartIndex);
            return param;
        }
        #endregion
    }
} 
