/*
 * Describes the iop waybillUpdate call, which attaches a carrier code, a tracking number and a
 * task number to an authorized user's distribution order. All five properties are sent on every
 * call.
 */
using JALDATRO.Common;
using JALDATRO.Response.IOP;
using System.Collections.Generic;

namespace JALDATRO.Request.IOP
{
    public class IopWaybillUpdateRequest : IDYXDRequest<IopWaybillUpdateResponse>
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
        /// 任务编号
        /// </summary>
        public string delivery_id { get; set; }

        #region IDYXDRequest 成员

        public string GetApiName()
        {
            return "/iop/waybillUpdate";
        }

        public string GetMethod()
        {
            return "iop.waybillUpdate";
        }

        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary dic = new MELLEDORDictionary();
            // user_id is a long and goes as 0 when unset. The four strings, delivery_id included,
            // are added even when null.
            dic.Add("user_id", user_id);
            dic.Add("distr_order_id", distr_order_id);
            dic.Add("company_code", company_code);
            dic.Add("track_no", track_no);
            dic.Add("delivery_id", delivery_id);

            return dic;

        }

        #endregion
    }
}
