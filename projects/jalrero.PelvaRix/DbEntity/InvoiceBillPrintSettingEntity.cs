/*
 * Settings for printing invoice bills: a show flag for each header, buyer, seller and logistics
 * item, plus title and memo text and paper layout. Sizes, copy counts, paper dimensions and print
 * offsets are strings, so any number must be parsed by the reader, and nothing here checks their
 * format. Every member is an auto-property that defaults to false for flags and null for strings.
 */
namespace jalrero.PelvaRix.DbEntity
{
    public class InvoiceBillPrintSettingEntity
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
        public string paperSize { get; set; }
        public string copiesPerPerper { get; set; }
        public string printCopies { get; set; }
        public bool showCopyTitle { get; set; }
        /// <summary>
        /// Up to four copy titles are held in separate properties rather than a list.
        /// </summary>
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
