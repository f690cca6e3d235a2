/*
 * Holds the settings for printing a logistics bill. It has on/off switches for each title, buyer,
 * seller, shipping and memo field, plus text values for font sizes, paper, copy counts, per-copy
 * titles and print offsets. It is a plain property bag with no logic or validation. Every size,
 * count and offset is kept as a string, so the code that reads them must convert and check them.
 */
namespace jalrero.ELMDDOrderPrint.Common
{
    public class LogisiticsBillPrintSettingDTO
    {
        public bool showTitle { get; set; }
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
        public string titleSize { get; set; }
        public string contentSize { get; set; }
        public bool showSalerAddress { get; set; }
        public bool showShipCompany { get; set; }
        public bool showLogisticsNo { get; set; }
        public bool showMemo { get; set; }
        public string memo { get; set; }

        /// <summary>
        /// Paper and copy values are strings, and no range is enforced here. An empty or
        /// non-numeric value passes through unchanged.
        /// </summary>
        public string paperSize { get; set; }
        public string copiesPerPerper { get; set; }
        public string printCopies { get; set; }
        public bool showCopyTitle { get; set; }
        public string copyTitle1 { get; set; }
        public string copyTitle2 { get; set; }
        public string copyTitle3 { get; set; }
        public string copyTitle4 { get; set; }

        public string paperWidth { get; set; }
        public string paperHigh { get; set; }
        public string printOffsetL { get; set; }
        public string printOffsetR { get; set; }
        public string printOffsetT { get; set; }
        public string printOffsetB { get; set; }


    }
}
