/*
 * Plain row model for a batch-send list, carrying order, shop, buyer, print and logistics fields
 * with no behaviour of its own. Order state and logistics company appear both as numeric ids and
 * as display strings, and nothing here keeps each pair in step.
 */
namespace jalrero.BBOrderPrint.DbEntity
{
   public class BatchSendItemViewEntity
    {
        public int OrderId { get; set; }
        public int ShopId { get; set; }
        public string ShopName { get; set; }
        public System.Drawing.Image SysImage { get; set; }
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
