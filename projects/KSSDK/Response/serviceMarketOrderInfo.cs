/*
 * Holds one service-market order: ids, times, buyer details, the service bought, its package in
 * skuInfo, a trial flag and two fee totals as longs. serviceMarketOrderListData holds a list of
 * these.
 */
using Newtonsoft.Json;
using KSSDK.Common;
namespace KSSDK.Response
{
    public class serviceMarketOrderInfo
    {
        public string oid { get; set; }
        /// <summary>
        /// 订单状态，1-等待付款，2-已付款，3-交易取消，4-交易成功，9-交易关闭
        /// </summary>
        public int status { get; set; }
        public string submitTime { get; set; }
        /// <summary>
        /// The times here are strings, so they need parsing before they are compared.
        /// </summary>
        public string payTime { get; set; }
        public string buyerOpenId { get; set; }
        public string buyerShopName { get; set; }
        /// <summary>
        /// 建议接入方需要特别关注买卖家手机号保护协议
        /// </summary>
        public string buyerMobile { get; set; }
        /// <summary>
        /// 服务ID
        /// </summary>
        public string serviceId { get; set; }
        /// <summary>
        /// 服务名称
        /// </summary>
        public string serviceName { get; set; }
        /// <summary>
        /// 服务商品链接
        /// </summary>
        public string serviceLinkUrl { get; set; }
        /// <summary>
        /// 服务图片链接
        /// </summary>
        public string servicePicUrl { get; set; }
        public string skuId { get; set; }
        /// <summary>
        /// 套餐形态，FIXED-默认固定套餐，INTELLIGENT-智能灵活套餐
        /// </summary>
        public string packageMode { get; set; }
        /// <summary>
        /// 套餐详情
        /// </summary>
        public serviceSkuInfo skuInfo { get; set; }
        /// <summary>
        /// 是否是试用版订单
        /// </summary>
        public bool trialVersion { get; set; }
        /// <summary>
        /// The two fees are numeric longs rather than the strings used in the seller-order models,
        /// so JSON that omits them reads as 0 rather than null.
        /// </summary>
        public long orderTotalFee { get; set; }
        public long paymentFee { get; set; }
        public string appKey { get; set; }
    }

}
