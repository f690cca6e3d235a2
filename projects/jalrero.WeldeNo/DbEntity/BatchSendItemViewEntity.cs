using System.Drawing;

namespace jalrero.WeldeNo.DbEntity
{
    /// <summary>
    /// 批量发货列表项实体对象
    /// </summary>
    public class BatchSendItemViewEntity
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
            // Holds the numeric state; OrderState is a separate string and is not derived from it
            // here, so both must be set together.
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
        /// 订单物流类型
        /// </summary>
        public int LogisticsType
        {
            // Read as a code for LogisticsTypeGetter.GetLogisticsType, where unknown values show
            // the same text as 0.
            get;
            set;
        }

        /// <summary>
        /// 订单打印状态
        /// </summary>
        public string PrintState
        {
            get;
            set;
        }

        /// <summary>
        /// 物流公司
        /// </summary>
        public string LogisticsCompany
        {
            get;
            set;
        }

        /// <summary>
        /// 物流公司编码
        /// </summary>
        public int LogisticsCompanyId
        {
            // Despite the label, this is an integer id, while LogisticsCompany holds the display
            // name; set both together.
            get;
            set;
        }

        /// <summary>
        /// 物流单号
        /// </summary>
        public string LogisticsNo
        {
            get;
            set;
        }

    }
}
