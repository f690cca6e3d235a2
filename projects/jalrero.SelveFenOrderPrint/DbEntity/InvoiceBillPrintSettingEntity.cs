namespace jalrero.SelveFenOrderPrint.DbEntity
{
    /// <summary>
    /// 发货单打印设置
    /// </summary>
    public class InvoiceBillPrintSettingEntity
    {
        /// <summary>
        ///  是否显示页头
        /// </summary>
        public bool showTitle { get; set; }
        /// <summary>
        ///  页头内容
        /// </summary>
        public string titlecCntent { get; set; }
        /// <summary>
        ///  是否显示页码
        /// </summary>
        public bool showPage { get; set; }
        /// <summary>
        ///  是否显示货单号
        /// </summary>
        public bool showTradeCode { get; set; }
        /// <summary>
        ///  是否显示订单发送时间
        /// </summary>
        public bool showSendTime { get; set; }
        /// <summary>
        ///  是否显示买家昵称
        /// </summary>
        public bool showBuyerName { get; set; }
        /// <summary>
        ///  是否显示买家帐号
        /// </summary>
        public bool showBuyerAccount { get; set; }
        /// <summary>
        ///  是否显示买家手机
        /// </summary>
        public bool showBuyerMobile { get; set; }
        /// <summary>
        ///  是否显示买家电话
        /// </summary>
        public bool showBuyerPhone { get; set; }
        /// <summary>
        ///  是否显示收货地址
        /// </summary>
        public bool showBuyerAddress { get; set; }
        /// <summary>
        ///  是否显示买家留言
        /// </summary>
        public bool showBuyerMessage { get; set; }
        /// <summary>
        ///  是否显示卖家联系人
        /// </summary>
        public bool showSellerName { get; set; }
        /// <summary>
        ///  是否显示商家帐号
        /// </summary>
        public bool showSellerAccount { get; set; }    
        /// <summary>
        ///  是否显示商家手机
        /// </summary>
        public bool showSellerMobile { get; set; }
        /// <summary>
        ///  是否显示商家电话
        /// </summary>
        public bool showSellerPhone { get; set; }
        /// <summary>
        ///  是否显示店铺名称
        /// </summary>
        public bool showSellerShop { get; set; }
        /// <summary>
        ///  是否显示商家留言
        /// </summary>
        public bool showSellerMessage { get; set; }
        /// <summary>
        ///  标题字体大小
        /// </summary>
        public string titleSize { get; set; }
        /// <summary>
        ///  内容区字体大小
        /// </summary>
        public string contentSize { get; set; }
        /// <summary>
        ///  是否显示发货地址
        /// </summary>
        public bool showSalerAddress { get; set; }
        /// <summary>
        ///  是否显示物流公司
        /// </summary>
        public bool showShipCompany { get; set; }
        /// <summary>
        ///  是否显示物流单号
        /// </summary>
        public bool showLogisticsNo { get; set; }
        /// <summary>
        ///  是否显示页脚提示
        /// </summary>
        public bool showMemo { get; set; }
        /// <summary>
        ///  页脚提示内容
        /// </summary>
        public string memo { get; set; }
        /// <summary>
        ///  纸张大小
        /// </summary>
        public string paperSize { get; set; }
        /// <summary>
        ///  每张纸上打印份数
        /// </summary>
        public string copiesPerPerper { get; set; }
        /// <summary>
        ///  打印份数
        /// </summary>
        public string printCopies { get; set; }
        /// <summary>
        ///  是否显示每份标题
        /// </summary>
        public bool showCopyTitle { get; set; }
        /// <summary>
        ///  标题1
        /// </summary>
        public string copyTitle1 { get; set; }
        /// <summary>
        ///  标题2
        /// </summary>
        public string copyTitle2 { get; set; }
        /// <summary>
        ///  标题3
        /// </summary>
        public string copyTitle3 { get; set; }
        /// <summary>
        ///  标题4
        /// </summary>
        public string copyTitle4 { get; set; }
        /// <summary>
        ///  纸张宽度
        /// </summary>
        public string paperWidth { get; set; }
        /// <summary>
        ///  纸张高度
        /// </summary>
        public string paperHigh { get; set; }
        /// <summary>
        ///  打印左偏移
        /// </summary>
        public string printOffsetL { get; set; }
        /// <summary>
        ///  打印右偏移
        /// </summary>
        public string printOffsetR { get; set; }
        /// <summary>
        ///  打印上偏移
        /// </summary>
        public string printOffsetT { get; set; }
        /// <summary>
        ///  打印下偏移
        /// </summary>
        public string printOffsetB { get; set; }
    }
}
