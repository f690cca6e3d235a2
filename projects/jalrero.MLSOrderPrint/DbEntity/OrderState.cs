// OrderStateEnum / OrderStateGetter / DownloadTypeEnum: this tool's order states, the Meilishuo order status codes they come from, and the
// download kinds (as the condition's CreateOrUpdate holds them); no part of this tool holds them, written from their callers with the states
// of the other order tools' OrderStateEnum.
namespace jalrero.MLSOrderPrint.DbEntity
{
    //订单状态
    public enum OrderStateEnum
    {
        等待付款 = 0,
        等待发货 = 1,
        等待确认收货 = 2,
        交易成功 = 3,
        交易关闭 = 4,
        InRefund = 5
    }

    public class OrderStateGetter
    {
        /// <summary>
        /// 美丽说订单状态（1 待付款，2 待发货，3 已发货，4 交易完成，5 交易关闭）转为本工具的订单状态；其他为 -1
        /// </summary>
        public static int GetOrderStateByStatus(string status)
        {
            switch (status)
            {
                case "1": return (int)OrderStateEnum.等待付款;
                case "2": return (int)OrderStateEnum.等待发货;
                case "3": return (int)OrderStateEnum.等待确认收货;
                case "4": return (int)OrderStateEnum.交易成功;
                case "5": return (int)OrderStateEnum.交易关闭;
                default: return -1;
            }
        }
    }
}

namespace jalrero.MLSOrderPrint.DbEntity.Enum
{
    public enum DownloadTypeEnum
    {
        CreateTime = 0,
        UpdateTime = 1
    }
}
