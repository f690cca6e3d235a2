/*
 * Describes the order_info call, which looks up one order by the number in JOrderNo and merges any
 * BusinessParams after it.
 */
using CaldeRel.Response;
using System.Collections.Generic;

namespace CaldeRel.Request
{
    /// <summary>
    /// 获取订单详情请求
    /// </summary>
    public class OrderDetailGetRequest : BaseRequest<OrderDetailGetResponse>
    {
        #region

        /// <summary>
        /// 订单号
        /// </summary>
        public string JOrderNo { get; set; }

        #endregion

        #region

        public override string GetApiName()
        {
            return "order_info";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary dic = new MDictionary();
            // An unset or empty order number is dropped, so the request then carries no jOrderNo
            // at all.
            dic.Add("jOrderNo", JOrderNo);

            if (BusinessParams != null)
            {
                dic.AddAll(BusinessParams);
            }
            return dic;
        }

        public override void Validate()
        {

        }

        #endregion
    }

}
