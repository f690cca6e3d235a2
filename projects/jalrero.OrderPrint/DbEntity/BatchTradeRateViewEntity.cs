/*
 * Plain row model for a batch rating list with no logic. It holds order and shop details plus an
 * integer review state id next to its display name.
 */
using System.Drawing;

namespace jalrero.OrderPrint.DbEntity
{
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
