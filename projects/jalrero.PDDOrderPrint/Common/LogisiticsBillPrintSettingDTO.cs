/*
 * Holds the settings for printing a logistics bill and has no logic of its own. It has a boolean
 * show flag for each printable field, text for the title and the memo, paper and copy settings,
 * and the page width, height and four print offsets. Every size, count, dimension and offset is a
 * string, so any code that reads them must parse and check the values itself.
 */
namespace jalrero.PDDOrderPrint.Common
{
    public class LogisiticsBillPrintSettingDTO
    {
        #region 标题
        public bool showTitle { get; set; }
        public string titlecCntent { get; set; }
        #endregion
        #region 打印内容
        public bool showPage { get; set; }//页码
        public bool showTradeCode { get; set; }//交易单号
        public bool showSendTime { get; set; }//发货时间
        public bool showBuyerName { get; set; }//买家姓名
        public bool showBuyerAccount { get; set; }//买家账号
        public bool showBuyerMobile { get; set; }//买家手机
        public bool showBuyerPhone { get; set; }//买家电话
        public bool showBuyerAddress { get; set; }//买家地址
        public bool showBuyerMessage { get; set; }//买家留言
        public bool showSellerName { get; set; }//卖家姓名
        public bool showSellerAccount { get; set; }//卖家账号
        public bool showSellerMobile { get; set; }//卖家手机
        public bool showSellerPhone { get; set; }//卖家电话
        public bool showSellerShop { get; set; }//网店名称
        public bool showSellerMessage { get; set; }//卖家备注
        /// <summary>
        /// Title and content sizes are kept as text, unlike the boolean flags around them, and no
        /// format is enforced here.
        /// </summary>
        public string titleSize { get; set; }//标题大小
        public string contentSize { get; set; }//内容大小
        public bool showSalerAddress { get; set; }//发件方地址
        public bool showShipCompany { get; set; }//收货方物流公司
        public bool showLogisticsNo { get; set; }//物运单号
        public bool showMemo { get; set; }//备注
        public string memo { get; set; }//备注内容
        #endregion
        #region 打印设置
        public string paperSize { get; set; }//纸张类型
        /// <summary>
        /// The per-page and total copy counts are strings too, and nothing here ties them to the
        /// four copyTitle values that follow.
        /// </summary>
        public string copiesPerPerper { get; set; }//每页份数
        public string printCopies { get; set; }//打印份数
        public bool showCopyTitle { get; set; }
        public string copyTitle1 { get; set; }//份数1
        public string copyTitle2 { get; set; }//份数2
        public string copyTitle3 { get; set; }//份数3
        public string copyTitle4 { get; set; }//份数4
        #endregion
        #region 页面设置
        public string paperWidth { get; set; }//宽
        public string paperHigh { get; set; }//长
        public string printOffsetL { get; set; }//左
        public string printOffsetR { get; set; }//右
        public string printOffsetT { get; set; }//顶
        public string printOffsetB { get; set; }//底
        #endregion

    }
}
