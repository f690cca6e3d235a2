/*
 * Describes the photo bank album list call under com.ixvonex.product for
 * ixvonexPhotobankAlbumGetListResponse, filtered by webSite and albumType.
 */
using System.Collections.Generic;
using Ixvonex.Api.Request;
using DalreTro.Response;
using Ixvonex.Api;

namespace DalreTro.Request
{
    public class ixvonexPhotobankAlbumGetListRequest : IIxvonexRequest<ixvonexPhotobankAlbumGetListResponse>
    {
        public string GetApiName()
        {
            return "ixvonex.photobank.album.getList";
        }
        public string GetParamUrl()
        {
            return "param2/1/com.ixvonex.product";
        }
        public string webSite { get; set; }
        public string albumType { get; set; }
        public string queryRate { get; set; }

        /// <summary>
        /// Builds a fresh dictionary each call, with webSite and albumType keyed exactly as their
        /// property names.
        /// </summary>
        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary parameters = new IxvonexDictionary();
            
			parameters.Add("webSite", this.webSite);

			parameters.Add("albumType", this.albumType);

            return parameters;
        }
    }
}
