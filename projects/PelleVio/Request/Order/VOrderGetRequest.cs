/*
 * Describes the selvefen.order.get call at fixed version "1.0", sending order_id plus any extra
 * BusinessParams. Validate requires OrderId to be set.
 */
using System.Collections.Generic;
using PelleVio.Domain.Order;
using PelleVio.Response;
using PelleVio.Response.Order;

namespace PelleVio.Request.Order
{
    /// <summary>
    /// 获取一个订单详情
    /// </summary>
    public class VOrderGetRequest : BaseRequest<VOrderGetResponse>
    {
        private string orderId;
        /// <summary>
        /// 订单编号
        /// </summary>
        public string OrderId
        {
            get { return orderId; }
            set { orderId = value; }
        }
        /// <summary>
        /// 定义接口名
        /// </summary>
        /// <returns></returns>
        public override string GetApiName()
        {           
            return "selvefen.order.get";
        }

        public override string GetApiVsersion()
        {
            return "1.0";
        }

        /// <summary>
        /// 封装业务级请求参数
        /// </summary>
        /// <returns></returns>
        public override IDictionary<string, string> GetBusinessParams()
        {
            VDictionary txtParams = new VDictionary();
            // VDictionary.Add drops a null or empty value, so a missing OrderId is simply left
            // out.
            txtParams.Add("order_id", this.OrderId);
            if (BusinessParams != null)
            {
                // Extra params are merged after order_id; a BusinessParams entry with key order_id
                // makes Dictionary.Add throw ArgumentException when OrderId is also set.
                txtParams.AddAll(BusinessParams);
            }
            return txtParams;
        }

        #region ISelvefenRequest 成员

        public override void Validate()
        {
            RequestValidator.ValidateRequired("order_id", OrderId);
        }

        #endregion
    }
}
