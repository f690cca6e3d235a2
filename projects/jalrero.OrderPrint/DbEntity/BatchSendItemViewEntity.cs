/*
 * Plain row model for a batch-shipping list with no behaviour of its own. It carries an order's
 * ids and display text, a System.Drawing image, and the logistics company and tracking number.
 */
using System.Drawing;

namespace jalrero.OrderPrint.DbEntity
{
    public class BatchSendItemViewEntity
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
        public int LogisticsType { get; set; }
        public string PrintState { get; set; }
        public string LogisticsCompany { get; set; }
        public int LogisticsCompanyId { get; set; }
        public string LogisticsNo { get; set; }

    }
}
