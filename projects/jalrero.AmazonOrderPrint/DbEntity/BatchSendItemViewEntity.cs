/*
 * Plain row model for a batch-shipping list that joins shop, order, buyer, print state and
 * logistics details with an image; no logic runs here.
 */
using System.Drawing;

namespace jalrero.AmazonOrderPrint.DbEntity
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
        /// <summary>
        /// OrderStateId and OrderState are set separately, as are LogisticsCompanyId and
        /// LogisticsCompany, so nothing keeps a label in step with its id.
        /// </summary>
        public int OrderStateId { get; set; }
        public string OrderState { get; set; }
        public int LogisticsType { get; set; }
        public string PrintState { get; set; }
        public string LogisticsCompany { get; set; }
        public int LogisticsCompanyId { get; set; }
        public string LogisticsNo { get; set; }
    }
}
