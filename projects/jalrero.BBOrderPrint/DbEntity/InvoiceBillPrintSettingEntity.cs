namespace jalrero.BBOrderPrint.DbEntity
{
    /// <summary>
    /// Packing-slip print options. Sizes, copy counts, paper dimensions and offsets are kept as
    /// strings, so whoever reads them must parse them and deal with empty or non-numeric text.
    /// </summary>
    public class InvoiceBillPrintSettingEntity
    {
        /// <summary>
        /// 是否显示表头
        /// </summary>
        public bool showTitle { get; set; }
        /// <summary>
        /// 显示表头内容
        /// </summary>
        public string titlecCntent { get; set; }
        /// <summary>
        ///显示页码
        /// </summary>
        public bool showPage { get; set; }
        /// <summary>
        /// 显示交易号
        /// </summary>
        public bool showTradeCode { get; set; }
        /// <summary>
        ///  显示发货日期
        /// </summary>
        public bool showSendTime { get; set; }
        /// <summary>
        ///  显示买家昵称
        /// </summary>
        public bool showBuyerName { get; set; }
        /// <summary>
        /// 显示买家会员名
        /// </summary>
        public bool showBuyerAccount { get; set; }
        /// <summary>
        /// 显示买家手机号
        /// </summary>
        public bool showBuyerMobile { get; set; }
        /// <summary>
        ///显示买家固定电话
        /// </summary>
        public bool showBuyerPhone { get; set; }
        /// <summary>
        /// 显示收货地址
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
        /// 显示卖家会员名
        /// </summary>
        public bool showSellerAccount { get; set; }
        /// <summary>
        /// 显示卖家手机号
        /// </summary>
        public bool showSellerMobile { get; set; }
        /// <summary>
        /// 显示卖家固定电话
        /// </summary>
        public bool showSellerPhone { get; set; }
        /// <summary>
        /// 显示卖家店铺名
        /// </summary>
        public bool showSellerShop { get; set; }
        /// <summary>
        /// 显示卖家留言
        /// </summary>
        public bool showSellerMessage { get; set; }
        /// <summary>
        /// 表头字体大小
        /// </summary>
        public string titleSize { get; set; }
        /// <summary>
        /// 内容字体大小
        /// </summary>
        public string contentSize { get; set; }

        /// <summary>
        ///显示发货地址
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
        /// 显示备注
        /// </summary>
        public bool showMemo { get; set; }

        /// <summary>
        /// 备注内容
        /// </summary>
        public string memo { get; set; }

        /// <summary>
        /// 纸张
        /// </summary>
        public string paperSize { get; set; }


        /// <summary>
        /// 一张纸打印几联
        /// </summary>
        public string copiesPerPerper { get; set; }

        /// <summary>
        /// 打印联数
        /// </summary>
        public string printCopies { get; set; }

        /// <summary>
        /// 显示多联打印的联次标题
        /// </summary>
        public bool showCopyTitle { get; set; }

        /// <summary>
        /// 自定义联次标题1
        /// </summary>
        public string copyTitle1 { get; set; }

        /// <summary>
        /// 自定义联次标题2
        /// </summary>
        public string copyTitle2 { get; set; }

        /// <summary>
        ///自定义联次标题3
        /// </summary>
        public string copyTitle3 { get; set; }

        /// <summary>
        /// 自定义联次标题4
        /// </summary>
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
        /// 打印偏移L
        /// </summary>
        public string printOffsetL { get; set; }

        /// <summary>
        /// 打印偏移R
        /// </summary>
        public string printOffsetR { get; set; }

        /// <summary>
        /// 打印偏移T
        /// </summary>
        public string printOffsetT { get; set; }

        /// <summary>
        /// 打印偏移B
        /// </summary>
        public string printOffsetB { get; set; }
    }
}
