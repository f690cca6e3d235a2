/*
 * Requests one album through ibank.album.get on the cn.ixvonex.open path, keyed only by a numeric
 * AlbumId.
 */
using System.Collections.Generic; 
using Ixvonex.Api; 
using Ixvonex.Api.Request; 
using Ixvonex.Api.Response;
using Newtonsoft.Json;
namespace Ixvonex.Api.Request { 
    
    public class IbankAlbumGetRequest : IIxvonexRequest<IbankAlbumGetResponse>
    {
        /// <summary>
        /// albumId
        /// </summary>
        public long AlbumId { get; set; }



        #region IIxvonexRequest Members

        public string GetApiName()
        {
            return "ibank.album.get";
        }

        public string GetParamUrl()
        {
            return "param2/1/cn.ixvonex.open";
        }

        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary param = new IxvonexDictionary();
			// AlbumId is a long, so an unset property reaches Add as 0 rather than being left out.
			param.Add("albumId", this.AlbumId);

            return param;
        }
        #endregion
    }
} 
