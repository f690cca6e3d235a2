/*
 * Carries the layout options for printing logistics bills: paper size, print offsets, number of
 * copies, copy titles, title and memo text, and an on/off flag for each buyer, seller, trade and
 * shipping field. Sizes, offsets and copy counts are held as strings, so whoever reads the object
 * must parse and check them.
 */
namespace jalrero.OrderSaleCount.Common
{
    public class LogisiticsBillPrintSettingDTO
    {
        public string contentSize { get; set; }

        public string copiesPerPerper { get; set; }

        public string copyTitle1 { get; set; }

        public string copyTitle2 { get; set; }

        public string copyTitle3 { get; set; }

        public string copyTitle4 { get; set; }

        public string memo { get; set; }

        public string paperHigh { get; set; }

        public string paperSize { get; set; }

        public string paperWidth { get; set; }

        public string printCopies { get; set; }

        /// <summary>
        /// Bottom, left, right and top print offsets, stored as text.
        /// </summary>
        public string printOffsetB { get; set; }

        public string printOffsetL { get; set; }

        public string printOffsetR { get; set; }

        public string printOffsetT { get; set; }

        /// <summary>
        /// Each show flag is a bool that defaults to false, so a new instance shows none of these
        /// fields until they are set.
        /// </summary>
        public bool showBuyerAccount { get; set; }

        public bool showBuyerAddress { get; set; }

        public bool showBuyerMessage { get; set; }

        public bool showBuyerMobile { get; set; }

        public bool showBuyerName { get; set; }

        public bool showBuyerPhone { get; set; }

        public bool showCopyTitle { get; set; }

        public bool showLogisticsNo { get; set; }

        public bool showMemo { get; set; }

        public bool showPage { get; set; }

        public bool showSalerAddress { get; set; }

        public bool showSellerAccount { get; set; }

        public bool showSellerMessage { get; set; }

        public bool showSellerMobile { get; set; }

        public bool showSellerName { get; set; }

        public bool showSellerPhone { get; set; }

        public bool showSellerShop { get; set; }

        public bool showSendTime { get; set; }

        public bool showShipCompany { get; set; }

        public bool showTitle { get; set; }

        public bool showTradeCode { get; set; }

        public string titlecCntent { get; set; }

        public string titleSize { get; set; }
    }
}
