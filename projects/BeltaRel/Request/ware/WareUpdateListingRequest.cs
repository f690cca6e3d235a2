/*
 * Builds the request that relists a ware. It supplies the remote method name and copies the ware
 * number and statement number into the parameter dictionary handed to PrepareParam.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

using BeltaRel.Response.Ware;

namespace BeltaRel.Request.Ware
{
    /// <summary>
    /// WareUpdateListingRequest.
    /// </summary>
	/// <summary>
	/// 拍照商品重新上架接口
	/// </summary>
    public class WareUpdateListingRequest : JdRequestBase<WareUpdateListingResponse> 
    {
		/// <summary>
		/// 商品编号 
		/// </summary>
        public string WareId { get; set; }

		/// <summary>
		/// 对账单号
		/// </summary>
        public string TradeNo { get; set; }

        public override string ApiName
        {
            get { return "360buy.ware.update.listing"; }
        }

        /// <summary>
        /// Keys use snake_case names instead of the property names. Values are passed as they are,
        /// so unset properties are added as null.
        /// </summary>
        protected override void PrepareParam(System.Collections.Generic.IDictionary<string, object> paramters)
        {
			paramters.Add("ware_id",this.WareId);
			paramters.Add("trade_no",this.TradeNo);
        }
    }
}
