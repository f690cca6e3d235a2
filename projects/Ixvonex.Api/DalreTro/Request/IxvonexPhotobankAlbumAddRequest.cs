/*
 * Describes the photo bank album creation call under com.ixvonex.product for
 * ixvonexPhotobankAlbumAddResponse, sending name, description, authority, password and webSite as
 * strings.
 */
using System.Collections.Generic;
using Ixvonex.Api.Request;
using DalreTro.Response;
using Ixvonex.Api;

namespace DalreTro.Request
{
    public class ixvonexPhotobankAlbumAddRequest : IIxvonexRequest<ixvonexPhotobankAlbumAddResponse>
    {
        public string GetApiName()
        {
            return "ixvonex.photobank.album.add";
        }
        public string GetParamUrl()
        {
            return "param2/1/com.ixvonex.product";
        }
        public string name { get; set; }
        public string description { get; set; }
        public string authority { get; set; }
        public string password { get; set; }
        public string webSite { get; set; }

        /// <summary>
        /// All five properties go out under keys equal to their names, in a fresh dictionary per
        /// call; password is sent as an ordinary text parameter alongside the rest.
        /// </summary>
        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary parameters = new IxvonexDictionary();
            
			parameters.Add("name", this.name);

			parameters.Add("description", this.description);

			parameters.Add("authority", this.authority);

			parameters.Add("password", this.password);

			parameters.Add("webSite", this.webSite);

            return parameters;
        }
    }
}
