/*
 * Translates order states between three forms: enum members and integer codes 0 to 5 map to the
 * same six display labels in the same order, and status names spelled like the enum members map
 * back to those codes.
 */
using System;

namespace jalrero.OrderCRM.DbEntity
{
    public class OrderStateGetter
    {
        public static String GetGetOrderStateByEnum(OrderStateEnum orderState)
        {
            switch (orderState) {
                case OrderStateEnum.等待付款:
                    return "待付款";
                case OrderStateEnum.等待发货:
                    return "待发货";
                case OrderStateEnum.等待确认收货:
                    return "已发货";
                case OrderStateEnum.交易成功:
                    return "交易成功";
                case OrderStateEnum.交易关闭:
                    return "交易关闭";
                case OrderStateEnum.InRefund:
                    return "退款中";
            }
            // Any enum value outside the six listed members falls through to an empty string.
            return "";
        }

        public static String GetGetOrderStateByState(int orderState)
        {
            switch (orderState)
            {
                case 0:
                    return "待付款";
                case 1:
                    return "待发货";
                case 2:
                    return "已发货";
                case 3:
                    return "交易成功";
                case 4:
                    return "交易关闭";
                case 5:
                    return "退款中";
            }
            // Codes outside 0 to 5, including negatives, give an empty string.
            return "";
        }

        /// <summary>
        /// Reverses GetGetOrderStateByState: for example, "等待确认收货" gives 2, which
        /// GetGetOrderStateByState turns into "已发货".
        /// </summary>
        public static Int32 GetOrderStateByState(String orderState)
        {
            switch (orderState)
            {
                case "等待付款":
                    return 0;
                case "等待发货":
                    return 1;
                case "等待确认收货":
                    return 2;
                case "交易成功":
                    return 3;
                case "交易关闭":
                    return 4;
                // The match is exact and case-sensitive, so "inrefund" is not matched.
                case "InRefund":
                    return 5;
            }
            // A null or unmatched string reaches here without throwing and yields -1.
            return -1;
        }
    }
}
