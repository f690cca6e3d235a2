/*
 * Holds the print layout options for an invoice bill. A set of bool flags says which order, buyer
 * and seller fields appear, and strings hold the title, memo, font sizes, paper size, copy titles
 * and print offsets. Sizes, widths, counts and offsets are kept as strings, so any arithmetic
 * needs a parse first, and an unset string is null. All members are auto-properties, and no member
 * here checks its value.
 */
namespace jalrero.OrderPrint.DbEntity
{
    public class InvoiceBillPrintSettingEntity
    {
        /// <summary>
        /// 标题值
        /// </summary>
        public bool showTitle
        {
            get;
            set;
        }

        /// <summary>
        /// Free text for the title; nothing in this type ties it to showTitle.
        /// </summary>
        public string titlecCntent
        {
            get;
            set;
        }
        /// <summary>
        /// 打印页码
        /// </summary>
        public bool showPage
        {
            get;
            set;
        }
        /// <summary>
        /// 订单编号
        /// </summary>
        public bool showTradeCode
        {
            get;
            set;
        }
        /// <summary>
        /// 发货时间
        /// </summary>
        public bool showSendTime
        {
            get;
            set;
        }
        /// <summary>
        /// 买家姓名
        /// </summary>
        public bool showBuyerName
        {
            get;
            set;
        }
        /// <summary>
        /// 买家旺旺号
        /// </summary>
        public bool showBuyerAccount
        {
            get;
            set;
        }
        /// <summary>
        /// 买家手机号
        /// </summary>
        public bool showBuyerMobile
        {
            get;
            set;
        }
        /// <summary>
        /// 买家电话
        /// </summary>
        public bool showBuyerPhone
        {
            get;
            set;
        }
        /// <summary>
        /// 买家地址
        /// </summary>
        public bool showBuyerAddress
        {
            get;
            set;
        }
        /// <summary>
        /// 买家备注
        /// </summary>
        public bool showBuyerMessage
        {
            get;
            set;
        }
        /// <summary>
        /// 卖家主账号
        /// </summary>
        public bool showSellerName
        {
            get;
            set;
        }
        /// <summary>
        /// 卖家旺旺号
        /// </summary>
        public bool showSellerAccount
        {
            get;
            set;
        }
        /// <summary>
        /// 卖家手机号
        /// </summary>
        public bool showSellerMobile
        {
            get;
            set;
        }
        /// <summary>
        /// 卖家电话
        /// </summary>
        public bool showSellerPhone
        {
            get;
            set;
        }
        /// <summary>
        /// 卖家店铺
        /// </summary>
        public bool showSellerShop
        {
            get;
            set;
        }
        /// <summary>
        /// 卖家备注
        /// </summary>
        public bool showSellerMessage
        {
            get;
            set;
        }
        /// <summary>
        /// 标题字号
        /// </summary>
        public string titleSize
        {
            // Font sizes are strings, so null or empty values must be handled before converting
            // them to numbers.
            get;
            set;
        }
        /// <summary>
        /// 正文字号
        /// </summary>
        public string contentSize
        {
            get;
            set;
        }
        /// <summary>
        /// 卖家地址
        /// </summary>
        public bool showSalerAddress
        {
            // Unlike the other seller flags, this one is spelled showSalerAddress, so any lookup
            // by name must use that spelling.
            get;
            set;
        }

        /// <summary>
        /// Shipping company and logistics number are switched on or off separately.
        /// </summary>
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

        /// <summary>
        /// showMemo switches the memo line on or off; memo holds its text.
        /// </summary>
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

        /// <summary>
        /// Paper size is a free string; nothing here restricts it to known sizes.
        /// </summary>
        public string paperSize
        {
            get;
            set;
        }
        /// <summary>
        /// copiesPerPerper and printCopies are strings even though they hold numbers, so they need
        /// parsing, and null must be handled.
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
        /// showCopyTitle goes with four title slots, copyTitle1 to copyTitle4. Nothing here links
        /// how many are filled to printCopies.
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
        /// Width and height are strings with no unit fixed by this type.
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
        /// <summary>
        /// Four offsets, for left, right, top and bottom, all strings. Parse them before adding
        /// them to any position.
        /// </summary>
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
