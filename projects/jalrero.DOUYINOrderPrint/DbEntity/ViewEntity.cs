/*
 * Defines two flat view models, one for batch sending and one for batch rating. Each pairs numeric
 * ids with display text, such as OrderStateId beside OrderState, and carries a
 * System.Drawing.Image.
 */
using System.Drawing;

namespace jalrero.DOUYINOrderPrint.DbEntity
{
    public class BatchSendItemViewEntity
    {
        /// <summary>
        /// 表，订单
        /// </summary>
        public int OrderId { get; set; }
        public int ShopId { get; set; }
        public string ShopName { get; set; }
        /// <summary>
        /// Holds only an Image reference. This class neither creates nor disposes the image.
        /// </summary>
        public System.Drawing.Image SysImage { get; set; }
        public string OrderCode { get; set; }
        public string ItemName { get; set; }
        public string BuyerNick { get; set; }
        public int OrderStateId { get; set; }
        public string OrderState { get; set; }
        /// <summary>
        /// An int code, set apart from any text. Nothing here maps it to a label.
        /// </summary>
        public int LogisticsType { get; set; }
        public string PrintState { get; set; }
        public string LogisticsCompany { get; set; }
        public int LogisticsCompanyId { get; set; }
        public string LogisticsNo { get; set; }
    }

    public class BatchTradeRateViewEntity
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
        /// <summary>
        /// The id and its label are set separately. Nothing here keeps appraiseName in step with
        /// appraiseStateId.
        /// </summary>
        public int appraiseStateId { get; set; }
        public string appraiseName { get; set; }
    }
}
