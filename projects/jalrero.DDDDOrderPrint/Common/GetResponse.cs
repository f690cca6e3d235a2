// GetResponse: the vendor's factory-order checks that OrderListService asks for a batch of order codes (at most 30, comma-separated): the
// order among them that is in after-sale, cancelled, or whose receiver changed. No part holds it; it asks the vendor's Pinduoduo handler
// (pdd.vendor.example, as this tool's other vendor calls in OrderListService do, through GetDzmdApiInfo) and answers the order code that the
// handler gives (empty when none, or when the handler cannot be reached).
using System.Web;
using Jalrero.OrderCommon.DzmdInfo.Common;

namespace jalrero.DDDDOrderPrint.Common
{
    public static class GetResponse
    {
        private const string Handler = "http://pdd.vendor.example/api/PDDFdsOrderHandler.ashx";

        /// <summary>
        /// 售后订单
        /// </summary>
        public static string FdsOrderRefund(string orderCodes)
        {
            return Ask("REFUND", orderCodes, string.Empty);
        }

        /// <summary>
        /// 已取消分配的订单
        /// </summary>
        public static string FdsOrderCancel(string orderCodes, string userId)
        {
            return Ask("CANCEL", orderCodes, userId);
        }

        /// <summary>
        /// 收货信息已修改的订单
        /// </summary>
        public static string FdsOrderReceiver(string orderCodes, string userId)
        {
            return Ask("RECEIVER", orderCodes, userId);
        }

        private static string Ask(string method, string orderCodes, string userId)
        {
            string url = Handler + "?renrafenPassword=" + GetDzmdApiInfo.GetSszgpassword() + "&method=" + method + "&orderCodes=" + HttpUtility.UrlEncode(orderCodes) + "&userId=" + HttpUtility.UrlEncode(userId);
            return (GetDzmdApiInfo.doGet(url) ?? string.Empty).Trim();
        }
    }
}
