/*
 * Builds the convertLoginIdsByMemberIds request on the cn.ixvonex.open path. The class is declared
 * in the Ixvonex.Api.Response namespace although it implements IIxvonexRequest.
 */
using System.Collections.Generic; 
using Ixvonex.Api; 
using Ixvonex.Api.Request; 
using Ixvonex.Api.Response;
namespace Ixvonex.Api.Response { 
	
	public class ConvertLoginIdsByMemberIdsRequest : IIxvonexRequest<ConvertLoginIdsByMemberIdsResponse>
	{
	    /// <summary>
		/// memberIds
		/// </summary>
		public string MemberIds { get; set; }

		#region IIxvonexRequest Members

		public string GetApiName()
		{
			return "convertLoginIdsByMemberIds";
		}

		public string GetParamUrl()
		{
			return "param2/1/cn.ixvonex.open";
		}

		public IDictionary<string, string> GetParameters()
		{
			IxvonexDictionary param = new IxvonexDictionary();
			// MemberIds is one string passed unchanged. Several ids must be joined by the caller
			// beforehand.
			param.Add("memberIds", MemberIds);

            return param;
		}
		#endregion
	}
} 
