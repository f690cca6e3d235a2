namespace jalrero.DDDDOrderPrint.DbEntity
{
    /// <summary>
    /// Packing-slip layout options. Sizes, copy counts and offsets are kept as strings, so whoever
    /// reads them must parse them and handle empty or non-numeric text.
    /// </summary>
    public class InvoiceBillPrintSettingEntity
    {
        /// <summary>
        /// 显示标题
        /// </summary>
        public bool showTitle { get; set; }

        /// <summary>
        /// 标题文本
        /// </summary>
        public string titlecCntent { get; set; }

        /// <summary>
        /// 显示页码
        /// </summary>
        public bool showPage { get; set; }

        /// <summary>
        /// 显示交易单号
        /// </summary>
        public bool showTradeCode { get; set; }

        /// <summary>
        /// 显示发货日期
        /// </summary>
        public bool showSendTime { get; set; }

        /// <summary>
        /// 显示收件人名称
        /// </summary>
        public bool showBuyerName { get; set; }

        /// <summary>
        /// 显示收件人账户
        /// </summary>
        public bool showBuyerAccount { get; set; }

        /// <summary>
        /// 显示收件人手机
        /// </summary>
        public bool showBuyerMobile { get; set; }

        /// <summary>
        /// 显示收件人电话
        /// </summary>
        public bool showBuyerPhone { get; set; }

        /// <summary>
        /// 显示收件人地址
        /// </summary>
        public bool showBuyerAddress { get; set; }

        /// <summary>
        /// 显示收件人留言
        /// </summary>
        public bool showBuyerMessage { get; set; }

        /// <summary>
        /// 显示发货人名称
        /// </summary>
        public bool showSellerName { get; set; }

        /// <summary>
        /// 显示发货人账户
        /// </summary>
        public bool showSellerAccount { get; set; }

        /// <summary>
        /// 显示发货人手机
        /// </summary>
        public bool showSellerMobile { get; set; }

        /// <summary>
        /// 显示发货人电话
        /// </summary>
        public bool showSellerPhone { get; set; }

        /// <summary>
        /// 显示发货人店铺
        /// </summary>
        public bool showSellerShop { get; set; }

        /// <summary>
        /// 显示发货人留言
        /// </summary>
        public bool showSellerMessage { get; set; }

        /// <summary>
        /// 标题字体大小
        /// </summary>
        public string titleSize { get; set; }

        /// <summary>
        /// 内容字体大小
        /// </summary>
        public string contentSize { get; set; }


        /// <summary>
        /// 显示发货人地址
        /// </summary>
        public bool showSalerAddress { get; set; }


        /// <summary>
        /// 显示物流公司
        /// </summary>
        public bool showShipCompany { get; set; }

        /// <summary>
        /// 显示物流单号
        /// </summary>
        public bool showLogisticsNo { get; set; }

        /// <summary>
        /// 显示空白区备注
        /// </summary>
        public bool showMemo { get; set; }

        /// <summary>
        /// 空白区备注内容
        /// </summary>
        public string memo { get; set; }

        /// <summary>
        /// 纸张大小
        /// </summary>
        public string paperSize { get; set; }

        /// <summary>
        /// 每张纸联数
        /// </summary>
        public string copiesPerPerper { get; set; }

        /// <summary>
        /// 打印份数
        /// </summary>
        public string printCopies { get; set; }

        /// <summary>
        /// 显示联标题
        /// </summary>
        public bool showCopyTitle { get; set; }

        /// <summary>
        /// 第一联标题
        /// </summary>
        public string copyTitle1 { get; set; }

        /// <summary>
        /// 第二联标题
        /// </summary>
        public string copyTitle2 { get; set; }

        /// <summary>
        /// 第三联标题
        /// </summary>
        public string copyTitle3 { get; set; }

        /// <summary>
        /// 第四联标题
        /// </summary>
        public string copyTitle4 { get; set; }

        /// <summary>
        /// 纸张宽度
        /// </summary>
        public string paperWidth { get; set; }

        /// <summary>
        /// 纸张高度
        /// </summary>
        public string paperHigh { get; set; }

        /// <summary>
        /// 左偏移
        /// </summary>
        public string printOffsetL { get; set; }

        /// <summary>
        /// 右偏移
        /// </summary>
        public string printOffsetR { get; set; }

        /// <summary>
        /// 上偏移
        /// </summary>
        public string printOffsetT { get; set; }

        /// <summary>
        /// 下偏移
        /// </summary>
        public string printOffsetB { get; set; }

    }
}
