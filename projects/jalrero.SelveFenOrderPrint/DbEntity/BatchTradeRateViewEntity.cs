/*
 * Holds one row of a batch rating view in plain auto-properties, with no column-keyed store and no
 * table mapping, unlike the Bill_ entities.
 */
using Renrafen.CommonUtil;
using System.Drawing;

namespace jalrero.SelveFenOrderPrint.DbEntity
{
    public partial class BatchTradeRateViewEntity
    {
        public int OrderId { get; set; }
        public int ShopId { get; set; }
        public string ShopName { get; set; }
        /// <summary>
        /// Stores an Image reference, not a path or bytes, and nothing in this class disposes it.
        /// </summary>
        public Image SysImage { get; set; }
        public string OrderCode { get; set; }
        public string ItemName { get; set; }
        public string BuyerNick { get; set; }
        /// <summary>
        /// 订单状态编号
        /// </summary>
        public int OrderStateId { get; set; }
        /// <summary>
        /// 订单状态
        /// </summary>
        public string OrderState { get; set; }
        /// <summary>
        /// 评论状态编号
        /// </summary>
        public int appraiseStateId { get; set; }
        /// <summary>
        /// 评论状态
        /// </summary>
        public string appraiseName { get; set; }
    }
}
