/*
 * Builds the paged ixvonex.trade.soldOrderId.getList query on the com.ixvonex.trade path. Date
 * bounds and paging values are only sent when set, while name, mobilePhone and status are always
 * passed to Add.
 */
using System; 
using System.Collections.Generic; 
using Ixvonex.Api; 
using Ixvonex.Api.Request; 
using DalreTro.Response;
namespace DalreTro.Request { 
    
	public class ixvonexTradeSoldOrderIdGetListRequest : IIxvonexRequest<ixvonexTradeSoldOrderIdGetListResponse>
	{
		/// <summary>
		/// createStart
		/// </summary>
		public DateTime createStart { get; set; }

		/// <summary>
		/// createEnd
		/// </summary>
		public DateTime createEnd { get; set; }

		/// <summary>
		/// name
		/// </summary>
		public string name { get; set; }

		/// <summary>
		/// mobilePhone
		/// </summary>
		public string mobilePhone { get; set; }

		/// <summary>
		/// status
		/// </summary>
		public string status { get; set; }

		/// <summary>
		/// pageIndex
		/// </summary>
		public int pageIndex { get; set; }

		/// <summary>
		/// pageSize
		/// </summary>
		public int pageSize { get; set; }

		#region IIxvonexRequest Members

		public string GetApiName()
		{
			return "ixvonex.trade.soldOrderId.getList";
		}

		public string GetParamUrl()
		{
			return "param2/1/com.ixvonex.trade";
		}

		public IDictionary<string, string> GetParameters()
		{
			IxvonexDictionary param = new IxvonexDictionary();
			// A DateTime property left unset is DateTime.MinValue and fails this test, so that
			// bound is omitted. A set bound is formatted by GetStandardTime rather than sent as a
			// DateTime.
			if (createStart > DateTime.MinValue)
			{
				param.Add("createStart", Ixvonex.Api.Util.IxvonexUtils.GetStandardTime(this.createStart));
			}
			if (createEnd > DateTime.MinValue)
			{
				param.Add("createEnd", Ixvonex.Api.Util.IxvonexUtils.GetStandardTime(this.createEnd));
			}
			param.Add("name", this.name);
			param.Add("mobilePhone", this.mobilePhone);
			param.Add("status", this.status);
			// Paging is also optional. With pageIndex 0 and pageSize 20, only pageSize is added.
			// Zero or negative values leave the key out entirely.
			if (pageIndex > 0)
			{
				param.Add("pageIndex", this.pageIndex);
			}
			if (pageSize > 0)
			{
				param.Add("pageSize", this.pageSize);
			}
			return param;
		}
		#endregion
	}
} 
