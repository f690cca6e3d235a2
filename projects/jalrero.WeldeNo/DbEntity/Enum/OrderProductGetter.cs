// OrderProductGetter (this tool's copy after the order query tool's): copied from projects/jalrero.OrderPrint/DbEntity/Enum/OrderProductGetter.cs (the same class of the Taobao order tool) and fitted to this tool.
using System;

namespace jalrero.WeldeNo.DbEntity.Enum
{
    public class OrderProductGetter
    {
        /// <summary>
        /// Turns an OrderProductStatusEnum value into a display label; -1 reads as unknown, and any
        /// code outside -1 to 8 gives an empty string.
        /// </summary>
        public static string GetOrderProductStatusByState(int orderState)
        {
            switch (orderState)
            {
                case (int)OrderProductStatusEnum.None:
                    return "未知状态";
                case (int)OrderProductStatusEnum.WaitPayMoney:
                    return "待买家付款到中间平台(发货之前)";
                case (int)OrderProductStatusEnum.WaitSendGoods:
                    return "待发货";
                case (int)OrderProductStatusEnum.Alocatecargo:
                    return "买家已付款，卖家正在配货";
                case (int)OrderProductStatusEnum.Stockout:
                    return "买家已付款，卖家缺货";
                case (int)OrderProductStatusEnum.Delivered:
                    return "已发货";
                case (int)OrderProductStatusEnum.Finished:
                    // Finished is shown as received by the buyer.
                    return "买家已收货";
                case (int)OrderProductStatusEnum.InRefundment:
                    return "退款退货中";
                case (int)OrderProductStatusEnum.RefundmentSuccess:
                    return "退款成功";
                case (int)OrderProductStatusEnum.Canceled:
                    return "已取消/已关闭";
                default:
                    return "";
            }
        }


    }
}
