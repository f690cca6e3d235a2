/*
 * Holds one row of a batch send view: order and shop identity, display image, buyer, order state,
 * print state, and the logistics company and number.
 */
namespace jalrero.JdOrderPrint.DbEntity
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
        /// <summary>
        /// LogisticsCompanyId and LogisticsCompany are independent auto-properties, so code that
        /// changes one must set the other itself.
        /// </summary>
        public int LogisticsCompanyId { get; set; }
        public string LogisticsNo { get; set; }
    }
}
