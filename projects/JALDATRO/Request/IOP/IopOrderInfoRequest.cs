/*
 * Describes the iop orderInfo call, which looks up one distribution order for an authorized user.
 * GetParameters copies both properties into a new MELLEDORDictionary under their own names.
 */
using JALDATRO.Common;
using JALDATRO.Response.IOP;
using System.Collections.Generic;

namespace JALDATRO.Request.IOP
{
    public class IopOrderInfoRequest : IDYXDRequest<IopOrderInfoResponse>
    {
        /// <summary>
        /// 授权用户的唯一id
        /// </summary>
        public long user_id { get; set; }
        /// <summary>
        /// 代销订单号
        /// </summary>
        public string distr_order_id { get; set; }

        #region IDYXDRequest 成员

        public string GetApiName()
        {
            return "/iop/orderInfo";
        }

        public string GetMethod()
        {
            return "iop.orderInfo";
        }

        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary dic = new MELLEDORDictionary();
            // user_id is a long, so this goes through an Add overload that accepts a non-string
            // value. An id that was never set is still sent as 0.
            dic.Add("user_id", user_id);
            dic.Add("distr_order_id", distr_order_id);
            return dic;

        }

        #endregion
    }
}
