/*
 * Builds the paged ibank.album.list query on the cn.ixvonex.open path from an album type string
 * and two ints.
 */
using System.Collections.Generic; 
using Ixvonex.Api; 
using Ixvonex.Api.Request; 
using Ixvonex.Api.Response;
using Newtonsoft.Json;
namespace Ixvonex.Api.Request { 
    
    public class IbankAlbumListRequest : IIxvonexRequest<IbankAlbumListResponse>
    {
        /// <summary>
        /// albumType
        /// </summary>
        public string AlbumType { get; set; }

        /// <summary>
        /// pageSize
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// pageNo
        /// </summary>
        public int PageNo { get; set; }


        #region IIxvonexRequest Members

        public string GetApiName()
        {
            return "ibank.album.list";
        }

        public string GetParamUrl()
        {
            return "param2/1/cn.ixvonex.open";
        }

        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary param = new IxvonexDictionary();
			// All three values are added without checks. A null AlbumType still reaches Add, and
			// unset PageSize or PageNo go out as 0.
			param.Add("albumType", this.AlbumType);
			param.Add("pageSize", this.PageSize);
			param.Add("pageNo", this.PageNo);
            return param;
        }
        #endregion
    }
} 
