// TradeRateStateEntity, BatchTradeRateViewEntity: what this tool's BatchTradeRateService hands its rating dialog (each order's row, and each order's
// result); no part of this tool holds them, written after the Kuaishou and PDD tools' copies with the members this tool's files use.
using System.Drawing;

namespace jalrero.IxvonexOrderPrint.DbEntity
{
    /// <summary>
    /// 单个订单的评价结果
    /// </summary>
    public class TradeRateStateEntity
    {
        public int orderId { get; set; }

        public bool Success { get; set; }

        public int AppraiseState { get; set; }

        public string Errors { get; set; }
    }

    /// <summary>
    /// 批量评价视图实体
    /// </summary>
    public class BatchTradeRateViewEntity
    {
        public int OrderId { get; set; }

        public int ShopId { get; set; }

        public string ShopName { get; set; }

        public Image SysImage { get; set; }

        public string OrderCode { get; set; }

        public string BuyerNick { get; set; }

        public string OrderState { get; set; }

        public int OrderStateId { get; set; }

        public int appraiseStateId { get; set; }

        public string appraiseName { get; set; }

        public string ItemName { get; set; }
    }
}
