using System.Drawing;

namespace jalrero.DDDDOrderPrint.DbEntity
{
    /// <summary>
    /// 批量评价视图实体
    /// </summary>
    public class BatchTradeRateViewEntity
    {
        /// <summary>
        /// p订单编号
        /// </summary>
        public int OrderId { get; set; }
        /// <summary>
        /// 店铺Id
        /// </summary>
        public int ShopId { get; set; }
        /// <summary>
        /// 店铺名
        /// </summary>
        public string ShopName { get; set; }
        /// <summary>
        /// 图片
        /// </summary>
        public Image SysImage { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderCode { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string ItemName { get; set; }
        /// <summary>
        /// 客户昵称
        /// </summary>
        public string BuyerNick { get; set; }
        /// <summary>
        /// 订单状态（1：待付款 2：待发货 3：已发货 4：交易成功 5：交易关闭）
        /// </summary>
        public int OrderStateId { get; set; }
        /// <summary>
        /// 订单状态
        /// </summary>
        public string OrderState { get; set; }
        /// <summary>
        /// 评价状态
        /// </summary>
        public int appraiseStateId { get; set; }
        /// <summary>
        /// 评价状态
        /// </summary>
        public string appraiseName { get; set; }
    }
}
