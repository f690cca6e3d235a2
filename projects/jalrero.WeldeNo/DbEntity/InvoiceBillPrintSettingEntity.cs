namespace jalrero.WeldeNo.DbEntity
{
    /// <summary>
    /// 发票打印设置
    /// </summary>
    public class InvoiceBillPrintSettingEntity
    {
        #region 是否打印标题
        /// <summary>
        /// 是否打印标题
        /// </summary>
        public bool showTitle { get; set; }
        #endregion

        #region 标题内容
        /// <summary>
        /// 标题内容
        /// </summary>
        public string titlecCntent { get; set; }
        #endregion

        #region 是否打印页码
        /// <summary>
        /// 是否打印页码
        /// </summary>
        public bool showPage { get; set; }
        #endregion

        #region 是否打印交易编号
        /// <summary>
        /// 是否打印交易编号
        /// </summary>
        public bool showTradeCode { get; set; }
        #endregion

        #region 是否打印出单日期
        /// <summary>
        /// 是否打印出单日期
        /// </summary>
        public bool showSendTime { get; set; }
        #endregion

        #region 是否打印买家昵称
        /// <summary>
        /// 是否打印买家昵称
        /// </summary>
        public bool showBuyerName { get; set; }
        #endregion

        #region 是否打印客户账号
        /// <summary>
        /// 是否打印客户账号
        /// </summary>
        public bool showBuyerAccount { get; set; }
        #endregion

        #region 是否打印买家手机
        /// <summary>
        /// 是否打印买家手机
        /// </summary>
        public bool showBuyerMobile { get; set; }
        #endregion

        #region 是否打印买家电话
        /// <summary>
        /// 是否打印买家电话
        /// </summary>
        public bool showBuyerPhone { get; set; }
        #endregion

        #region 是否打印买家地址
        /// <summary>
        /// 是否打印买家地址
        /// </summary>
        public bool showBuyerAddress { get; set; }
        #endregion

        #region 是否打印买家留言
        /// <summary>
        /// 是否打印买家留言
        /// </summary>
        public bool showBuyerMessage { get; set; }
        #endregion


        #region 是否打印卖家昵称
        /// <summary>
        /// 是否打印卖家昵称
        /// </summary>
        public bool showSellerName { get; set; }
        #endregion

        #region 是否打印卖家客户账号
        /// <summary>
        /// 是否打印卖家客户账号
        /// </summary>
        public bool showSellerAccount { get; set; }
        #endregion

        #region 是否打印卖家手机
        /// <summary>
        /// 是否打印卖家手机
        /// </summary>
        public bool showSellerMobile { get; set; }
        #endregion

        #region 是否打印卖家电话
        /// <summary>
        /// 是否打印卖家电话
        /// </summary>
        public bool showSellerPhone { get; set; }
        #endregion

        #region 是否打印卖家店铺
        /// <summary>
        /// 是否打印卖家店铺
        /// </summary>
        public bool showSellerShop { get; set; }
        #endregion

        #region 是否打印卖家留言
        /// <summary>
        /// 是否打印卖家留言
        /// </summary>
        public bool showSellerMessage { get; set; }
        #endregion


        #region 标题文字大小
        /// <summary>
        /// 标题文字大小
        /// </summary>
        public string titleSize { get; set; }
        #endregion

        #region 标题内容文字大小
        /// <summary>
        /// 标题内容文字大小
        /// </summary>
        public string contentSize { get; set; }
        #endregion

        #region 是否打印卖家地址
        /// <summary>
        /// 是否打印卖家地址
        /// </summary>
        public bool showSalerAddress { get; set; }
        #endregion

        #region 是否打印物流公司
        /// <summary>
        /// 是否打印物流公司
        /// </summary>
        public bool showShipCompany { get; set; }
        #endregion

        #region 是否打印多个物流
        /// <summary>
        /// 是否打印多个物流
        /// </summary>
        public bool showLogisticsNo { get; set; }
        #endregion

        #region 是否打印备注
        /// <summary>
        /// 是否打印备注
        /// </summary>
        public bool showMemo { get; set; }
        #endregion

        #region 备注内容
        /// <summary>
        /// 备注内容
        /// </summary>
        public string memo { get; set; }
        #endregion

        #region 纸型大小
        /// <summary>
        /// 纸型大小
        /// </summary>
        public string paperSize { get; set; }
        #endregion

        #region 每联份数
        /// <summary>
        /// 每联份数
        /// </summary>
        public string copiesPerPerper { get; set; }
        #endregion

        #region 打印联数
        /// <summary>
        /// 打印联数
        /// </summary>
        public string printCopies { get; set; }
        #endregion

        #region 是否打印联次标题
        /// <summary>
        /// 是否打印联次标题
        /// </summary>
        public bool showCopyTitle { get; set; }
        #endregion

        #region 第一联次标题名称
        /// <summary>
        /// 第一联次标题名称
        /// </summary>
        public string copyTitle1 { get; set; }
        #endregion

        #region 第二联次标题名称
        /// <summary>
        /// 第二联次标题名称
        /// </summary>
        public string copyTitle2 { get; set; }
        #endregion

        #region 第三联次标题名称
        /// <summary>
        /// 第三联次标题名称
        /// </summary>
        public string copyTitle3 { get; set; }
        #endregion

        #region 第四联次标题名称
        /// <summary>
        /// 第四联次标题名称
        /// </summary>
        public string copyTitle4 { get; set; }
        #endregion

        #region 纸张宽度
        /// <summary>
        /// 纸张宽度
        /// </summary>
        public string paperWidth { get; set; }
        #endregion

        #region 纸张高度
        /// <summary>
        /// 纸张高度
        /// </summary>
        public string paperHigh { get; set; }
        #endregion

        #region 偏移量，左
        /// <summary>
        /// 偏移量，左
        /// </summary>
        public string printOffsetL { get; set; }
        #endregion

        #region 偏移量，右
        /// <summary>
        /// 偏移量，右
        /// </summary>
        public string printOffsetR { get; set; }
        #endregion

        #region 偏移量，上
        /// <summary>
        /// 偏移量，上
        /// </summary>
        public string printOffsetT { get; set; }
        #endregion   

        #region 偏移量，下
        /// <summary>
        /// 偏移量，下
        /// </summary>
        public string printOffsetB { get; set; }
        #endregion
    }
}
