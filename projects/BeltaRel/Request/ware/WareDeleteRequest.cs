/*
 * Builds the ware-delete call: the base request, typed to WareDeleteResponse, takes ApiName and
 * gets its parameters from PrepareParam.
 */
using System.Collections.Generic;
using BeltaRel.Response.Ware;

namespace BeltaRel.Request.Ware
{
    public class WareDeleteRequest : JdRequestBase<WareDeleteResponse>
    {
        /// <summary>
        /// 商品编号
        /// </summary>
        public string WareId { get; set; }

        /// <summary>
        /// 交易流水号
        /// </summary>
        public string TradeNo { get; set; }

        public override string ApiName
        {
            get { return "360buy.ware.delete"; }
        }

        /// <summary>
        /// IDictionary.Add throws if the key already exists, so the map passed in must not yet hold
        /// ware_id or trade_no.
        /// </summary>
        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("ware_id", this.WareId);
            paramters.Add("trade_no", this.TradeNo);
        }
    }
}
