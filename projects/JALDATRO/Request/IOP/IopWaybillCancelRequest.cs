/*
 * Describes the iop waybillCancel call, which cancels one waybill for an authorized user,
 * identified by carrier code and tracking number.
 */
using JALDATRO.Common;
using JALDATRO.Response.IOP;
using System.Collections.Generic;

namespace JALDATRO.Request.IOP
{
    public class IopWaybillCancelRequest : IDYXDRequest<IopWaybillCancelResponse>
    {
        /// <summary>
        /// 授权用户的唯一id
        /// </summary>
        public long user_id { get; set; }

        /// <summary>
        /// 物流公司编码
        /// </summary>
        public string company_code { get; set; }

        /// <summary>
        /// 运单编号
        /// </summary>
        public string track_no { get; set; }
        #region IDYXDRequest 成员

        public string GetApiName()
        {
            return "/iop/waybillCancel";
        }

        public string GetMethod()
        {
            return "iop.waybillCancel";
        }

        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary dic = new MELLEDORDictionary();
            // All three values are added unconditionally. user_id is a long and goes as 0 if
            // unset, while the two strings pass through as given.
            dic.Add("user_id", user_id);
            dic.Add("company_code", company_code);
            dic.Add("track_no", track_no);
            return dic;

        }

        #endregion
    }
}
