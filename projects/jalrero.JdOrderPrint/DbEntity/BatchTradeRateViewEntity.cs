/*
 * Holds one row of a batch rating view: order and shop identity, display image, buyer, order state
 * and appraise state.
 */
namespace jalrero.JdOrderPrint.DbEntity
{
    public class BatchTradeRateViewEntity
    {
        public int OrderId { get; set; }//订单id
        public int ShopId { get; set; }//店铺id
        public string ShopName { get; set; }//店铺名称
        public System.Drawing.Image SysImage { get; set; }//系统图标
        public string OrderCode { get; set; }//订单号
        public string ItemName { get; set; }
        public string BuyerNick { get; set; }//买家昵称
        public int OrderStateId { get; set; }//订单状态id
        public string OrderState { get; set; }//订单状态
        /// <summary>
        /// appraiseStateId and appraiseName are set separately, and nothing here keeps the name in
        /// step with the id.
        /// </summary>
        public int appraiseStateId { get; set; }//评价状态id
        public string appraiseName { get; set; }//评价状态
    }
}
