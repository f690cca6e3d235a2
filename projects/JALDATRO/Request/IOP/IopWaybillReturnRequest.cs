/*
 * Describes the iop waybillReturn call, which reports a waybill for an authorized user's
 * distribution order and says whether the refund or repair is rejected. All five properties are
 * sent on every call.
 */
using JALDATRO.Common;
using JALDATRO.Response.IOP;
using System.Collections.Generic;

namespace JALDATRO.Request.IOP
{
    public class IopWaybillReturnRequest : IDYXDRequest<IopWaybillReturnResponse>
    {
        /// <summary>
        /// 授权用户的唯一id
        /// </summary>
        public long user_id { get; set; }

        /// <summary>
        /// 受代销订单号
        /// </summary>
        public string distr_order_id { get; set; }

        /// <summary>
        /// 物流公司编码
        /// </summary>
        public string company_code { get; set; }

        /// <summary>
        /// 运单编号
        /// </summary>
        public string track_no { get; set; }

        /// <summary>
        /// 是否拒绝退款维修，默认false
        /// </summary>
        public bool is_refund_reject { get; set; }

        #region IDYXDRequest 成员

        public string GetApiName()
        {
            return "/iop/waybillReturn";
        }

        public string GetMethod()
        {
            return "iop.waybillReturn";
        }

        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary dic = new MELLEDORDictionary();
            // user_id is a long and is sent as 0 when it is left unset.
            dic.Add("user_id", user_id);
            dic.Add("distr_order_id", distr_order_id);
            dic.Add("company_code", company_code);
            dic.Add("track_no", track_no);
            // is_refund_reject is a bool, so leaving it unset sends false, which matches the
            // default named in its comment. How the bool becomes text depends on the
            // MELLEDORDictionary Add overload.
            dic.Add("is_refund_reject", is_refund_reject);

            return dic;

        }

        #endregion
    }
}
