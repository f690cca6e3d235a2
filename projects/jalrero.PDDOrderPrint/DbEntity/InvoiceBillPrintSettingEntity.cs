namespace jalrero.PDDOrderPrint.DbEntity
{
    /// <summary>
    /// 发票打印设置
    /// </summary>
    public class InvoiceBillPrintSettingEntity
    {
        /// <summary>
        /// 打印显示标题
        /// </summary>
        public bool showTitle { get; set; }
        /// <summary>
        /// 打印标题内容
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
        /// 显示发货时间
        /// </summary>
        public bool showSendTime { get; set; }
        /// <summary>
        /// 显示买家姓名
        /// </summary>
        public bool showBuyerName { get; set; }
        /// <summary>
        /// 显示买家帐号
        /// </summary>
        public bool showBuyerAccount { get; set; }
        /// <summary>
        /// 显示买家手机
        /// </summary>
        public bool showBuyerMobile { get; set; }
        /// <summary>
        /// 显示买家电话
        /// </summary>
        public bool showBuyerPhone { get; set; }
        /// <summary>
        /// 显示买家地址
        /// </summary>
        public bool showBuyerAddress { get; set; }
        /// <summary>
        /// 显示买家留言
        /// </summary>
        public bool showBuyerMessage { get; set; }
        /// <summary>
        /// 显示卖家姓名
        /// </summary>
        public bool showSellerName { get; set; }
        /// <summary>
        /// 显示卖家账号
        /// </summary>
        public bool showSellerAccount { get; set; }
        /// <summary>
        /// 显示卖家手机
        /// </summary>
        public bool showSellerMobile { get; set; }
        /// <summary>
        /// 显示卖家电话
        /// </summary>
        public bool showSellerPhone { get; set; }
        /// <summary>
        /// 显示卖家网店
        /// </summary>
        public bool showSellerShop { get; set; }
        /// <summary>
        /// 显示卖家备注
        /// </summary>
        public bool showSellerMessage { get; set; }
        /// <summary>
        /// 标题大小（像素）
        /// </summary>
        public string titleSize { get; set; }
        /// <summary>
        /// 内容大小（像素）
        /// </summary>
        public string contentSize { get; set; }
        /// <summary>
        /// 显示卖家地址
        /// </summary>
        public bool showSalerAddress { get; set; }
        /// <summary>
        /// 显示快递公司
        /// </summary>
        public bool showShipCompany { get; set; }
        /// <summary>
        /// 显示物流单号
        /// </summary>
        public bool showLogisticsNo { get; set; }
        /// <summary>
        /// 显示备注
        /// </summary>
        public bool showMemo { get; set; }
        /// <summary>
        /// 备注内容
        /// </summary>
        public string memo { get; set; }
        /// <summary>
        /// 纸张大小
        /// </summary>
        public string paperSize { get; set; }
        /// <summary>
        /// 每张打印页数
        /// </summary>
        public string copiesPerPerper { get; set; }
        /// <summary>
        /// 打印联数
        /// </summary>
        public string printCopies { get; set; }
        /// <summary>
        /// 显示联首
        /// </summary>
        public bool showCopyTitle { get; set; }
        /// <summary>
        /// 联标题1
        /// </summary>
        public string copyTitle1 { get; set; }
        /// <summary>
        /// 联标题2
        /// </summary>
        public string copyTitle2 { get; set; }
        /// <summary>
        /// 联标题3
        /// </summary>
        public string copyTitle3 { get; set; }
        /// <summary>
        /// 联标题4
        /// </summary>
        public string copyTitle4 { get; set; }
        /// <summary>
        /// 单据宽度
        /// </summary>
        public string paperWidth { get; set; }
        /// <summary>
        /// 单据高度
        /// </summary>
        public string paperHigh { get; set; }
        /// <summary>
        /// 两侧偏移
        /// </summary>
        public string printOffsetL { get; set; }
        /// <summary>
        /// 两侧偏移
        /// </summary>
        public string printOffsetR { get; set; }
        /// <summary>
        /// 上下偏移
        /// </summary>
        public string printOffsetT { get; set; }
        /// <summary>
        /// 上下偏移
        /// </summary>
        public string printOffsetB { get; set; }
    }
}
