/*
 * Requests the shop detail through xiaodian.shop.getshop, version 1.0. The dictionary it builds
 * holds only the entries from BusinessParams, so the call's parameters come entirely from there.
 */
using System.Collections.Generic;
using NORDANEX.Response.Order;

namespace NORDANEX.Request.Order
{
    /// <summary>
    /// 获取商家（小店）详情
    /// </summary>
    public class ShopGetRequest : BaseRequest<ShopGetResponse>
    {
        /// <summary>
        /// （POST用）返回业务参数的JSON格式。
        /// </summary>
        /// <returns>业务参数的JSON格式</returns>
        public override IDictionary<string, string> GetBussinessParamsJson()
        {
            // Shares GetBusinessParams' result, so the POST path is likewise empty when
            // BusinessParams is not set.
            return GetBusinessParams();
        }

        /// <summary>
        /// 订单号
        /// </summary>
        private long _orderId;
        /// <summary>
        /// 订单号
        /// </summary>
        public long OrderId
        {
            // OrderId is a long that reads 0 when never set.
            get { return _orderId; }
            set { _orderId = value; }
        }

        /// <summary>
        /// 获取接口名称
        /// </summary>
        /// <returns>接口名称</returns>
        public override string GetApiName()
        {
            return "xiaodian.shop.getshop";
        }

        /// <summary>
        /// 获取Api接口版本
        /// </summary>
        /// <returns>Api接口版本</returns>
        public override string GetApiVsersion()
        {
            return "1.0";
        }

        /// <summary>
        ///  获取业务参数集合
        /// </summary>
        /// <returns>业务参数集合</returns>
        public override IDictionary<string, string> GetBusinessParams()
        {
            // A new dictionary is created on each call. When BusinessParams is null, an empty
            // dictionary is returned rather than null, so callers can iterate the result without a
            // null check.
            MDictionary dic = new MDictionary();
            if (BusinessParams != null) { dic.AddAll(BusinessParams); }
            return dic;
        }

        /// <summary>
        /// 合法性校验
        /// </summary>
        public override void Validate()
        {
        }
    }

}
