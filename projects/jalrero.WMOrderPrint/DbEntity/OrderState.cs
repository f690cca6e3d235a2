/*
 * Defines order states 0 to 5, tagged with StringValue codes, plus alias names that reuse those
 * values. OrderStateGetter turns an enum or int into a display label and turns external status
 * strings into those ints. The string conversions return -1, which no member has, when nothing
 * matches.
 */
using System;
using Renrafen.CommonUtil;

namespace jalrero.WMOrderPrint.DbEntity
{
    //订单状态
    public enum OrderStateEnum
    {
        /// <summary>
        /// 等待付款
        /// </summary>
        [StringValue("WAIT_BUYER_PAY")]
        等待付款 = 0,
        /// <summary>
        /// 等待发货
        /// </summary>
        [StringValue("WAIT_SELLER_SEND_GOODS")]
        等待发货 = 1,
        /// <summary>
        /// 等待确认收货
        /// </summary>
        [StringValue("WAIT_BUYER_CONFIRM_GOODS")]
        等待确认收货 = 2,
        /// <summary>
        /// 交易成功
        /// </summary>
        [StringValue("TRADE_FINISHED")]
        交易成功 = 3,
        /// <summary>
        /// 交易关闭
        /// </summary>
        [StringValue("TRADE_CLOSED")]
        交易关闭 = 4,
        [StringValue("IN_REFUND")]
        InRefund = 5,
        /// <summary>
        /// Each alias equals an existing member, so switches treat WAIT_SELLER_SEND_GOODS exactly
        /// as 等待发货 (1). Several aliases share 交易关闭 (4). The aliases carry no StringValue attribute.
        /// </summary>
        TRADE_NO_CREATE_PAY = 等待付款, WAIT_SELLER_SEND_GOODS = 等待发货, WAIT_BUYER_CONFIRM_GOODS = 等待确认收货, TRADE_FINISHED = 交易成功, TRADE_CLOSED = 交易关闭, TRADE_CLOSED_BY_TAOBAO = 交易关闭 // the Taobao names the download's conversion (DownloadOfWMOrderDetailDao) uses
    }

    public class OrderStateGetter
    {
        #region  枚举和序列转换

        /// <summary>
        /// Matches by value, so aliases resolve too. 等待确认收货 (2) shows as 已发货, and values outside 0
        /// to 5 give an empty string.
        /// </summary>
        public static string GetGetOrderStateByEnum(OrderStateEnum orderState)
        {
            switch (orderState)
            {
                case OrderStateEnum.等待付款: return "待付款";
                case OrderStateEnum.等待发货: return "待发货";
                case OrderStateEnum.等待确认收货: return "已发货";
                case OrderStateEnum.交易成功: return "交易成功";
                case OrderStateEnum.交易关闭: return "交易关闭";
                case OrderStateEnum.InRefund: return "退款中";
                default: return "";
            }
        }

        /// <summary>
        /// The same label table keyed by int, so 5 gives 退款中 in both versions.
        /// </summary>
        public static string GetGetOrderStateByState(int orderState)
        {
            switch (orderState)
            {
                case 0: return "待付款";
                case 1: return "待发货";
                case 2: return "已发货";
                case 3: return "交易成功";
                case 4: return "交易关闭";
                case 5: return "退款中";
                default: return "";
            }
        }

        #endregion

        #region 字符串转换数字

        /// <summary>
        /// 根据序列获取数字类型
        /// </summary>
        /// <param name="orderState"></param>
        /// <returns></returns>
        public static int GetOrderStateByState(string orderState)
        {
            // Several codes collapse: "5" and "7" give 1, "6" and "8" give 2, and "2" and "9" give
            // 4. "3", "4", null and any other code give -1.
            switch (orderState)
            {
                case "0": return (int)OrderStateEnum.等待付款;
                case "1": return (int)OrderStateEnum.交易成功; 
                case "2": return (int)OrderStateEnum.交易关闭;
                case "5": return (int)OrderStateEnum.等待发货;
                case "6": return (int)OrderStateEnum.等待确认收货;
                case "7": return (int)OrderStateEnum.等待发货;
                case "8": return (int)OrderStateEnum.等待确认收货;
                case "9": return (int)OrderStateEnum.交易关闭;
                case "10": return (int)OrderStateEnum.InRefund;
                default: return -1;
            }
        }

        public static int GetOrderStateByState(String orderState, string pay_State, string delivery_State)
        {
            // -1 means undecided, and each later switch runs only while the value stays -1.
            int state = -1;
            // Order status decides first: "2" gives 3 and "3" gives 4, whatever the other two
            // arguments are.
            switch (orderState)
            {
                case "0": state = -1; break;
                case "1": state = -1; break;
                case "2": state = (int)OrderStateEnum.交易成功; break;
                case "3": state = (int)OrderStateEnum.交易关闭; break;
            }
            if (state == -1)
            {
                switch (pay_State)
                {
                    case "0": state = (int)OrderStateEnum.等待付款; break;
                    case "1": state = -1; break;
                }
                // A payment status of "1" or an unmatched one leaves -1 and defers to delivery
                // status. For example, ("1", "1", "0") ends as 1 and ("0", "1", "2") ends as 2.
                if (state == -1)
                {
                    switch (delivery_State)
                    {
                        case "0": state = (int)OrderStateEnum.等待发货; break;
                        case "1":
                        case "2": state = (int)OrderStateEnum.等待确认收货; break;
                    }
                }

            }
            // Stays -1 when delivery status is also unmatched, as with ("1", "1", null).
            return state;
        }
          

        #endregion
    }
}
