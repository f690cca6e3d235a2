/*
 * Builds the iop sellerDistribute call from a list of DistributeOrder entries, each pairing a
 * supplier shop id with a distribution order number. GetParameters turns each entry into text with
 * MELLEDORUtil.GetSortJson. It then joins the pieces by hand into one bracketed, comma-separated
 * array, which is sent as the single distribute_order_list parameter.
 */
using JALDATRO.Common;
using JALDATRO.Response.IOP;
using System;
using System.Collections.Generic;

namespace JALDATRO.Request.IOP
{
    public class IopSellerDistributeRequest : IDYXDRequest<IopSellerDistributeResponse>
    {
        public List<DistributeOrder> distribute_order_list { get; set; }

        #region IDYXDRequest 成员

        public string GetApiName()
        {
            return "/iop/sellerDistribute";
        }

        public string GetMethod()
        {
            return "iop.sellerDistribute";
        }

        public IDictionary<string, string> GetParameters()
        {
            string distribute_order_lists = String.Empty;

            // A null or empty list skips the loop, so the parameter is sent as an empty string,
            // not as "[]".
            if (distribute_order_list != null && distribute_order_list.Count > 0)
            {
                distribute_order_lists = "[";
                foreach (DistributeOrder _model in distribute_order_list)
                {
                    string _str = MELLEDORUtil.GetSortJson(_model);
                    // Each piece is followed by a comma, so two entries A and B give "[A,B," at
                    // this point.
                    distribute_order_lists += _str + ",";
                }

                // Trim(',') removes the trailing comma, turning "[A,B," into "[A,B]". The leading
                // "[" keeps it from changing the start of the string.
                distribute_order_lists = distribute_order_lists.Trim(',') + "]";
            }
            MELLEDORDictionary dic = new MELLEDORDictionary();
            dic.Add("distribute_order_list", distribute_order_lists);
            return dic;

        }

        #endregion
    }

    /// <summary>
    /// One element of the distribute list. Each instance is passed whole to GetSortJson.
    /// </summary>
    public class DistributeOrder
    {
        /// <summary>
        /// 店铺id
        /// </summary>
        public int supplier_shop_id { get; set; }
        /// <summary>
        /// 代销订单号
        /// </summary>
        public string distr_order_id { get; set; }
    }
}
