// The states and view rows of this tool's batch jobs (ship, rate), written from the presenters and services that hand them
// (BatchSendItemPresenter, BatchProductSendItemPresenter, BatchTradeRatePresenter), as the Kuaishou and Douyin tools have them (no part holds them).
using System.Drawing;

namespace jalrero.BRINERENOrderPrint.DbEntity
{
    /// <summary>
    /// 一个订单的发货结果
    /// </summary>
    public class SendItemStateEntity
    {
        public int orderId { get; set; }

        public bool Success { get; set; }

        public string Errors { get; set; }
    }

    /// <summary>
    /// 一个订单的评价结果
    /// </summary>
    public class TradeRateStateEntity
    {
        public int orderId { get; set; }

        public bool Success { get; set; }

        public int AppraiseState { get; set; }

        public string Errors { get; set; }
    }

    /// <summary>
    /// 评价窗口的一行
    /// </summary>
    public class BatchTradeRateViewEntity
    {
        public int OrderId { get; set; }
        public int ShopId { get; set; }
        public string ShopName { get; set; }
        public Image SysImage { get; set; }
        public string OrderCode { get; set; }
        public string ItemName { get; set; }
        public string BuyerNick { get; set; }
        public int OrderStateId { get; set; }
        public string OrderState { get; set; }
        public int appraiseStateId { get; set; }
        public string appraiseName { get; set; }
    }
}
