/*
 * Maps an integer order state to its display text with a switch whose cases are OrderStateEnum
 * members cast to int, so the enum's values 0 to 5 are the only accepted inputs.
 */
using System;
using Jalrero.OrderCommon.SubPlatformModule.Common.Enum;


namespace Jalrero.OrderCommon.SubPlatformModule.Common.Enum
{
    public class OrderStateGetter
    {
        public static string GetGetOrderStateByState(int orderState)
        {
            switch (orderState)
            {
                case (int)OrderStateEnum.等待付款: return "待付款";
                case (int)OrderStateEnum.等待发货: return "待发货";
                case (int)OrderStateEnum.等待确认收货: return "已发货";
                case (int)OrderStateEnum.交易成功: return "交易成功";
                case (int)OrderStateEnum.交易关闭: return "交易关闭";
                case (int)OrderStateEnum.InRefund: return "售后订单";
                // Any other integer, such as -1 or 6, yields an empty string instead of throwing.
                default: return "";
            }
        }
    }
}
