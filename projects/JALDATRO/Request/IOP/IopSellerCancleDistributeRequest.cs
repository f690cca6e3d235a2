/*
 * Describes the iop sellerCancleDistribute call, which names a batch of distribution orders to
 * cancel and sends the whole batch as one parameter.
 */
using JALDATRO.Common;
using JALDATRO.Response.IOP;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace JALDATRO.Request.IOP
{
    public class IopSellerCancleDistributeRequest : IDYXDRequest<IopSellerCancleDistributeResponse>
    {
        /// <summary>
        /// 代销订单号列表，「"distr_order_ids":["123","456"]」
        /// </summary>
        public List<string> distr_order_ids { get; set; }

        #region IDYXDRequest 成员

        public string GetApiName()
        {
            return "/iop/sellerCancleDistribute";
        }

        public string GetMethod()
        {
            return "iop.sellerCancleDistribute";
        }

        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary dic = new MELLEDORDictionary();
            // The list goes as one JSON array string; for example, "123" and "456" become
            // ["123","456"]. Json.NET writes a null list as the text null.
            dic.Add("distr_order_ids", JsonConvert.SerializeObject(distr_order_ids));

            return dic;

        }

        #endregion
    }
}
