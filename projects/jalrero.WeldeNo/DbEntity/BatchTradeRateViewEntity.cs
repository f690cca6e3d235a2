using System.Drawing;

namespace jalrero.WeldeNo.DbEntity
{
    /// <summary>
    /// 批量评价列表项实体对象
    /// </summary>
    public class BatchTradeRateViewEntity
    {
        /// <summary>
        /// 订单标识
        /// </summary>
        public int OrderId
        {
            get;
            set;
        }

        /// <summary>
        /// 店铺唯一标识
        /// </summary>
        public int ShopId
        {
            get;
            set;
        }

        /// <summary>
        /// 订单所属店铺名
        /// </summary>
        public string ShopName
        {
            get;
            set;
        }

        /// <summary>
        /// 订单所属店铺平台图标
        /// </summary>
        public Image SysImage
        {
            get;
            set;
        }

        /// <summary>
        /// 订单编码
        /// </summary>
        public string OrderCode
        {
            get;
            set;
        }

        /// <summary>
        /// 订单商品名
        /// </summary>
        public string ItemName
        {
            get;
            set;
        }

        /// <summary>
        /// 买家昵称
        /// </summary>
        public string BuyerNick
        {
            get;
            set;
        }

        /// <summary>
        /// 订单状态值
        /// </summary>
        public int OrderStateId
        {
            // Holds the numeric state, while OrderState holds the display text; neither is
            // computed from the other.
            get;
            set;
        }

        /// <summary>
        /// 订单状态
        /// </summary>
        public string OrderState
        {
            get;
            set;
        }

        /// <summary>
        /// 评价状态值
        /// </summary>
        public int appraiseStateId
        {
            // Holds the numeric appraise state; appraiseName is set separately and is not derived
            // here.
            get;
            set;
        }

        /// <summary>
        /// 评价状态名称
        /// </summary>
        public string appraiseName
        {
            get;
            set;
        }
      
    }

}
