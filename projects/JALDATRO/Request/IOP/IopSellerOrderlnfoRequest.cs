/*
 * Describes the iop sellerOrderInfo call, which fetches one order by its distribution order
 * number; that number is the only value placed in the parameter map.
 */
using JALDATRO.Common;
using JALDATRO.Response.IOP;
using System.Collections.Generic;

namespace JALDATRO.Request.IOP
{
    public class IopSellerOrderlnfoRequest : IDYXDRequest<IopSellerOrderlnfoResponse>
    {
        /// <summary>
        /// 代销订单号，非必传，推荐传入，如果distr_order_id和order_id都填了，则以distr_order_id为准
        /// </summary>
        public string distr_order_id { get; set; }

        #region IDYXDRequest 成员

        public string GetApiName()
        {
            return "/iop/sellerOrderInfo";
        }

        public string GetMethod()
        {
            return "iop.sellerOrderInfo";
        }

        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary dic = new MELLEDORDictionary();
            // Added even when null. The map has no order_id key, so this value alone identifies
            // the order.
            dic.Add("distr_order_id", distr_order_id);

            return dic;

        }

        #endregion
    }
}
