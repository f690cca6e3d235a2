namespace jalrero.KSOrderPrint.Common
{
    // <summary>
    // 快递单打印设置
    // </summary>
    public class LogisiticsBillPrintSettingDTO
    {
        // <summary>
        // 显示订单类型
        // </summary>
        public bool showTitle { get; set; }
        // <summary>
        // 订单类型文本
        // </summary>
        public string titlecCntent { get; set; }
        // <summary>
        // 显示页码
        // </summary>
        public bool showPage { get; set; }
        // <summary>
        // 显示订单号
        // </summary>
        public bool showTradeCode { get; set; }
        // <summary>
        // 显示订单发货时间
        // </summary>
        public bool showSendTime { get; set; }
        // <summary>
        // 显示收货人姓名
        // </summary>
        public bool showBuyerName { get; set; }
        // <summary>
        // 显示收货人账号
        // </summary>
        public bool showBuyerAccount { get; set; }
        // <summary>
        // 显示收货人手机
        // </summary>
        public bool showBuyerMobile { get; set; }
        // <summary>
        // 显示收货人电话
        // </summary>
        public bool showBuyerPhone { get; set; }
        // <summary>
        // 显示收货人地址
        // </summary>
        public bool showBuyerAddress { get; set; }
        // <summary>
        // 显示买家留言
        // </summary>
        public bool showBuyerMessage { get; set; }
        // <summary>
        // 显示发货人姓名
        // </summary>
        public bool showSellerName { get; set; }
        // <summary>
        // 显示发货人账号
        // </summary>
        public bool showSellerAccount { get; set; }
        // <summary>
        // 显示发货人手机
        // </summary>
        public bool showSellerMobile { get; set; }
        // <summary>
        // 显示发货人电话
        // </summary>
        public bool showSellerPhone { get; set; }
        // <summary>
        // 显示发货人店铺
        // </summary>
        public bool showSellerShop { get; set; }
        // <summary>
        // 显示卖家留言
        // </summary>
        public bool showSellerMessage { get; set; }
        // <summary>
        // 标题字号
        // </summary>
        public string titleSize { get; set; }
        // <summary>
        // 内容字号
        // </summary>
        public string contentSize { get; set; }
        // <summary>
        // 显示卖家地址
        // </summary>
        public bool showSalerAddress { get; set; }
        // <summary>
        // 显示快递公司信息
        // </summary>
        public bool showShipCompany { get; set; }
        // <summary>
        // 显示物流单号
        // </summary>
        public bool showLogisticsNo { get; set; }
        // <summary>
        // 显示备注
        // </summary>
        public bool showMemo { get; set; }
        // <summary>
        // 备注文本
        // </summary>
        public string memo { get; set; }
        // <summary>
        // 打印纸张类型
        // </summary>
        public string paperSize { get; set; }
        // <summary>
        // 每页打印份数
        // </summary>
        public string copiesPerPerper { get; set; }
        // <summary>
        // 打印份数
        // </summary>
        public string printCopies { get; set; }
        // <summary>
        // 显示打印份数标题
        // </summary>
        public bool showCopyTitle { get; set; }
        // <summary>
        // 打印份数标题1
        // </summary>
        public string copyTitle1 { get; set; }
        // <summary>
        // 打印份数标题2
        // </summary>
        public string copyTitle2 { get; set; }
        // <summary>
        // 打印份数标题3
        // </summary>
        public string copyTitle3 { get; set; }
        // <summary>
        // 打印份数标题4
        // </summary>
        public string copyTitle4 { get; set; }

        /// <summary>
        /// 纸张宽
        /// </summary>
        public string paperWidth { get; set; }
        /// <summary>
        /// 纸张高
        /// </summary>
        public string paperHigh { get; set; }

        /// <summary>
        /// 左边距偏移
        /// </summary>
        public string printOffsetL { get; set; }

        /// <summary>
        /// 右边距偏移
        /// </summary>
        public string printOffsetR { get; set; }

        /// <summary>
        /// 上边距偏移
        /// </summary>
        public string printOffsetT { get; set; }

        /// <summary>
        /// 下边距偏移
        /// </summary>
        public string printOffsetB { get; set; }

    }
}
