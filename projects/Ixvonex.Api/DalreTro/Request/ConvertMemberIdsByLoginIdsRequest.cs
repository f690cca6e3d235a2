/*
 * Maps a login id string to the convertMemberIdsByLoginIds operation under cn.ixvonex.open. The
 * response type is written fully qualified from Ixvonex.Api.Response while this class sits in
 * DalreTro.Request.
 */
using System.Collections.Generic; 
using Ixvonex.Api; 
using Ixvonex.Api.Request; 
using Ixvonex.Api.Response;
namespace DalreTro.Request { 
	
	public class ConvertMemberIdsByLoginIdsRequest : IIxvonexRequest<Ixvonex.Api.Response.ConvertMemberIdsByLoginIdsResponse>
	{
	    /// <summary>
		/// loginIds
		/// </summary>
		public string LoginIds { get; set; }

		#region IIxvonexRequest Members

		public string GetApiName()
		{
			return "convertMemberIdsByLoginIds";
		}

		public string GetParamUrl()
		{
			return "param2/1/cn.ixvonex.open";
		}

		public IDictionary<string, string> GetParameters()
		{
			IxvonexDictionary param = new IxvonexDictionary();
            // LoginIds goes through as one string. Any joining of several ids must be done by the
            // caller before setting it.
            param.Add("loginIds", this.LoginIds);

            return param;
		}
		#endregion
	}
} 
