// OrderStateEnum / OrderStateGetter: this tool's order states and their Zhe800 status codes (no part of this tool holds them), written from
// their callers (DownloadOfZhe800OrderDetailDao maps the order's status, DownloadOfZhe800OrderDetailService the asked states to the list call's
// order_state, 0 meaning every state), with the states of the other order tools' OrderStateEnum.
using Renrafen.CommonUtil;

namespace jalrero.Zhe800OrderPrint.DbEntity
{
    //订单状态
    public enum OrderStateEnum
    {
        [StringValue("1")]
        等待付款 = 0,
        [StringValue("2")]
        等待发货 = 1,
        [StringValue("3")]
        等待确认收货 = 2,
        [StringValue("4")]
        交易成功 = 3,
        [StringValue("5")]
        交易关闭 = 4,
        [StringValue("7")]
        InRefund = 5
    }

    public class OrderStateGetter
    {
        /// <summary>
        /// 折800订单状态（1待付款 2待发货 3已发货 4交易成功 5、6交易关闭 7退款中）转为本工具的订单状态；其他为 -1
        /// </summary>
        public static int GetOrderState(int zhe800Status)
        {
            switch (zhe800Status)
            {
                case 1: return (int)OrderStateEnum.等待付款;
                case 2: return (int)OrderStateEnum.等待发货;
                case 3: return (int)OrderStateEnum.等待确认收货;
                case 4: return (int)OrderStateEnum.交易成功;
                case 5:
                case 6: return (int)OrderStateEnum.交易关闭;
                case 7: return (int)OrderStateEnum.InRefund;
                default: return -1;
            }
        }

        /// <summary>
        /// 本工具的订单状态（"0".."5"）转为折800订单列表接口的 order_state；其他为 0（全部状态）
        /// </summary>
        public static int GetOrderStateByState(string orderState)
        {
            switch (orderState)
            {
                case "0": return 1;
                case "1": return 2;
                case "2": return 3;
                case "3": return 4;
                case "4": return 5;
                case "5": return 7;
                default: return 0;
            }
        }
    }
}
