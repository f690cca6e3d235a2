/*
 * Holds print settings as plain auto-properties: bool flags named show* and strings for titles,
 * sizes, paper dimensions, copies and offsets. Unlike the EntityCustom-backed entities it has no
 * base class, keys or conversion. Values live in compiler-generated fields, and no property
 * validates, parses or depends on another.
 */
using Renrafen.CommonUtil;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;

namespace jalrero.CaiGouDan.DbEntity
{
    /// <summary>
    /// 对象InvoiceBillPrintSettingEntity
    /// </summary>
    public class InvoiceBillPrintSettingEntity
    {

        /// <summary>
        /// Each bool flag starts false on a new instance, so every show* option is off until it is
        /// set.
        /// </summary>
        public bool showTitle
        {
            get;
            set;
        }

        /// <summary>
        /// String settings start as null until assigned, so code that reads them has to handle
        /// null.
        /// </summary>
        public string titlecCntent
        {
            get;
            set;
        }

        public bool showPage
        {
            get;
            set;
        }

        public bool showTradeCode
        {
            get;
            set;
        }

        public bool showSendTime
        {
            get;
            set;
        }

        public bool showBuyerName
        {
            get;
            set;
        }

        public bool showBuyerAccount
        {
            get;
            set;
        }

        public bool showBuyerMobile
        {
            get;
            set;
        }

        public bool showBuyerPhone
        {
            get;
            set;
        }

        public bool showBuyerAddress
        {
            get;
            set;
        }

        public bool showBuyerMessage
        {
            get;
            set;
        }

        public bool showSellerName
        {
            get;
            set;
        }

        public bool showSellerAccount
        {
            get;
            set;
        }

        public bool showSellerMobile
        {
            get;
            set;
        }

        public bool showSellerPhone
        {
            get;
            set;
        }

        public bool showSellerShop
        {
            get;
            set;
        }

        public bool showSellerMessage
        {
            get;
            set;
        }




        /// <summary>
        /// Sizes are stored as text, so any string is accepted here, and turning it into a number
        /// is left to the code that reads it.
        /// </summary>
        public string titleSize
        {
            get;
            set;
        }

        public string contentSize
        {
            get;
            set;
        }

        public bool showSalerAddress
        {
            get;
            set;
        }

        public bool showShipCompany
        {
            get;
            set;
        }

        public bool showLogisticsNo
        {
            get;
            set;
        }

        public bool showMemo
        {
            get;
            set;
        }

        public string memo
        {
            get;
            set;
        }

        public string paperSize
        {
            get;
            set;
        }

        /// <summary>
        /// Copy counts are strings too; nothing here ties copiesPerPerper or printCopies to the
        /// number of copyTitle values.
        /// </summary>
        public string copiesPerPerper
        {
            get;
            set;
        }

        public string printCopies
        {
            get;
            set;
        }

        /// <summary>
        /// showCopyTitle and copyTitle1 to copyTitle4 are set independently; the flag neither
        /// clears nor requires the titles.
        /// </summary>
        public bool showCopyTitle
        {
            get;
            set;
        }

        public string copyTitle1
        {
            get;
            set;
        }

        public string copyTitle2
        {
            get;
            set;
        }

        public string copyTitle3
        {
            get;
            set;
        }

        public string copyTitle4
        {
            get;
            set;
        }

        /// <summary>
        /// Paper width, height and the four print offsets are free text; this class enforces no
        /// unit or range.
        /// </summary>
        public string paperWidth
        {
            get;
            set;
        }

        public string paperHigh
        {
            get;
            set;
        }

        public string printOffsetL
        {
            get;
            set;
        }

        public string printOffsetR
        {
            get;
            set;
        }

        public string printOffsetT
        {
            get;
            set;
        }

        public string printOffsetB
        {
            get;
            set;
        }


    }
}
