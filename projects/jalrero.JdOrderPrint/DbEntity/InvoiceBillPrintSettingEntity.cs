/*
 * Holds the invoice bill print settings: flags for which title, trade, buyer, seller, logistics
 * and memo fields to show, plus layout values. Sizes, copy counts, paper dimensions and offsets
 * are all strings, so any reader must parse them and decide what an empty or non-numeric value
 * means.
 */
namespace jalrero.JdOrderPrint.DbEntity
{
    /// <summary>
    /// 发货单打印设置
    /// </summary>
    public class InvoiceBillPrintSettingEntity
    {
        /// <summary>
        /// 显示标题 
        /// </summary>
        public bool showTitle { get; set; }
        
        /// <summary>
        /// 标题内容
        /// </summary>
        public string titlecCntent { get; set; }
        public bool showPage { get; set; }
        public bool showTradeCode { get; set; }
        public bool showSendTime { get; set; }
        public bool showBuyerName { get; set; }
        public bool showBuyerAccount { get; set; }
        public bool showBuyerMobile { get; set; }
        public bool showBuyerPhone { get; set; }
        public bool showBuyerAddress { get; set; }
        public bool showBuyerMessage { get; set; }
        public bool showSellerName { get; set; }
        public bool showSellerAccount { get; set; }
        public bool showSellerMobile { get; set; }
        public bool showSellerPhone { get; set; }
        public bool showSellerShop { get; set; }
        public bool showSellerMessage { get; set; }

        /// <summary>
        /// Both sizes are stored as text, and no unit or range is enforced here.
        /// </summary>
        public string titleSize { get; set; }
        public string contentSize { get; set; }


        public bool showSalerAddress { get; set; }

        public bool showShipCompany{ get; set; }//显示物流公司 

        public bool showLogisticsNo { get; set; }//显示物流单号

        public bool showMemo { get; set; }//显示备注

        public string memo { get; set; }//备注内容

        public string paperSize { get; set; }//纸张大小

        /// <summary>
        /// Both copy counts are strings, and nothing here checks that they are positive numbers.
        /// </summary>
        public string copiesPerPerper { get; set; }//一张纸打印几份
        public string printCopies { get; set; }//打印多少份

        public bool showCopyTitle { get; set; }//显示每份发货单对应的抬头

        /// <summary>
        /// The copy titles occupy four fixed slots, and nothing here ties how many are filled to
        /// copiesPerPerper.
        /// </summary>
        public string copyTitle1 { get; set; }
        public string copyTitle2 { get; set; }
        public string copyTitle3 { get; set; }
        public string copyTitle4 { get; set; }//标题

        public string paperWidth { get; set; }//纸张宽度
        public string paperHigh { get; set; }//纸张高度

        /// <summary>
        /// The four offsets are strings, with no unit or default set here.
        /// </summary>
        public string printOffsetL { get; set; }
        public string printOffsetR { get; set; }
        public string printOffsetT { get; set; }
        public string printOffsetB { get; set; }
    }
}
