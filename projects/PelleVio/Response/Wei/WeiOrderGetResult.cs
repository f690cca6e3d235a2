/*
 * Maps an order-detail XML payload onto plain classes for XmlSerializer. WeiOrderGetResult holds
 * the order's own elements plus a nested BuyerInfo, a list of Item entries and a RefundInfo. Every
 * scalar is kept as a string, so amounts, times and flags arrive exactly as written and any
 * parsing happens wherever they are read. Each property only passes through to its backing field.
 * The XmlElement or XmlArray names, not the property names, decide which tags are matched.
 */
using System.Xml.Serialization;

namespace PelleVio.Response.Wei
{
    /// <summary>
    /// Root of the order data. An element absent from the input leaves its property null, while an
    /// empty element gives an empty string, so readers must allow for both.
    /// </summary>
    public class WeiOrderGetResult
    {
        
        /// <summary>
        /// Backing fields hold raw element text. No field has an initializer or is set in a
        /// constructor, so each starts null until the deserializer or a setter assigns it.
        /// </summary>
        private string _total;
        
        private string _quantity;
        
        private string _status;
        
        private string _orderID;
        
        private string _status2;
        
        private string _note;
        
        private string _sk;
        
        private string _price;
        
        private string _tradeNo;
        
        private string _expressNo;
        
        private string _express;
        
        private string _expressNote;
        
        private string _finalTotal;
        
        private string _discountInfo;
        
        private string _expressFee;
        
        private string _totalFee;
        
        private string _expressType;
        
        private string _isClose;
        
        private string _userTelephone;
        
        private string _sendTime;
        
        private string _payTime;
        
        private string _addTime;
        
        private string _orderType;
        
        private string _orderTypeDes;
        
        private string _returnCode;
        
        private string _argueFlag;
        
        private string _statusDesc;
        
        private string _confirmExpire;
        
        private string _originalTotalPrice;
        
        private string _groupStatus;
        
        private BuyerInfo _buyerInfo;
        
        /// <summary>
        /// No constructor creates this list, so it is null until something assigns it.
        /// </summary>
        private System.Collections.Generic.IList<Item> _items;
        
        private RefundInfo _refundInfo;
        
        /// <summary>
        /// Mapped from "total". XML names are case-sensitive, so the tag must match exactly. The
        /// text is stored unparsed, so "12.50" stays the string "12.50".
        /// </summary>
        [XmlElement("total")]
        public string Total
        {
            get
            {
                return this._total;
            }
            set
            {
                this._total = value;
            }
        }
        
        /// <summary>
        /// Quantity also arrives as text, such as "3". A non-numeric value deserializes without
        /// error and only fails where something converts it.
        /// </summary>
        [XmlElement("quantity")]
        public string quantity
        {
            get
            {
                return this._quantity;
            }
            set
            {
                this._quantity = value;
            }
        }
        
        [XmlElement("status")]
        public string status
        {
            get
            {
                return this._status;
            }
            set
            {
                this._status = value;
            }
        }
        
        /// <summary>
        /// The tag is camel-case "orderID", unlike snake-case tags such as "trade_no". Both styles
        /// sit in the same payload, so changing either attribute string breaks matching for that
        /// field.
        /// </summary>
        [XmlElement("orderID")]
        public string orderID
        {
            get
            {
                return this._orderID;
            }
            set
            {
                this._orderID = value;
            }
        }
        
        /// <summary>
        /// This is a separate element from "status". Both are stored side by side, and nothing here
        /// relates one to the other.
        /// </summary>
        [XmlElement("status2")]
        public string status2
        {
            get
            {
                return this._status2;
            }
            set
            {
                this._status2 = value;
            }
        }
        
        [XmlElement("note")]
        public string note
        {
            get
            {
                return this._note;
            }
            set
            {
                this._note = value;
            }
        }
        
        [XmlElement("sk")]
        public string sk
        {
            get
            {
                return this._sk;
            }
            set
            {
                this._sk = value;
            }
        }
        
        /// <summary>
        /// Like total, finalTotal, express_fee, total_fee and original_total_price, this amount is
        /// text. Converting it to a number, and handling empty or malformed values, is left to the
        /// code that reads it.
        /// </summary>
        [XmlElement("price")]
        public string price
        {
            get
            {
                return this._price;
            }
            set
            {
                this._price = value;
            }
        }
        
        [XmlElement("trade_no")]
        public string trade_no
        {
            get
            {
                return this._tradeNo;
            }
            set
            {
                this._tradeNo = value;
            }
        }
        
        [XmlElement("express_no")]
        public string express_no
        {
            get
            {
                return this._expressNo;
            }
            set
            {
                this._expressNo = value;
            }
        }
        
        [XmlElement("express")]
        public string express
        {
            get
            {
                return this._express;
            }
            set
            {
                this._express = value;
            }
        }
        
        [XmlElement("express_note")]
        public string express_note
        {
            get
            {
                return this._expressNote;
            }
            set
            {
                this._expressNote = value;
            }
        }
        
        /// <summary>
        /// Another camel-case tag. This value, "total" and "original_total_price" are read
        /// independently, with no check here that they agree.
        /// </summary>
        [XmlElement("finalTotal")]
        public string finalTotal
        {
            get
            {
                return this._finalTotal;
            }
            set
            {
                this._finalTotal = value;
            }
        }
        
        [XmlElement("discount_info")]
        public string discount_info
        {
            get
            {
                return this._discountInfo;
            }
            set
            {
                this._discountInfo = value;
            }
        }
        
        [XmlElement("express_fee")]
        public string express_fee
        {
            get
            {
                return this._expressFee;
            }
            set
            {
                this._expressFee = value;
            }
        }
        
        [XmlElement("total_fee")]
        public string total_fee
        {
            get
            {
                return this._totalFee;
            }
            set
            {
                this._totalFee = value;
            }
        }
        
        [XmlElement("express_type")]
        public string express_type
        {
            get
            {
                return this._expressType;
            }
            set
            {
                this._expressType = value;
            }
        }
        
        /// <summary>
        /// This is kept as a string rather than a bool, so any text the payload holds deserializes
        /// without error, including values XmlSerializer could not turn into a bool.
        /// </summary>
        [XmlElement("isClose")]
        public string isClose
        {
            get
            {
                return this._isClose;
            }
            set
            {
                this._isClose = value;
            }
        }
        
        /// <summary>
        /// This phone number comes from the order element itself. BuyerInfo carries its own
        /// "telephone" element, and the two are read separately.
        /// </summary>
        [XmlElement("user_telephone")]
        public string user_telephone
        {
            get
            {
                return this._userTelephone;
            }
            set
            {
                this._userTelephone = value;
            }
        }
        
        /// <summary>
        /// The send_time, pay_time, add_time and refund_time values are strings with no format
        /// imposed. Any date parsing and time-zone handling happen wherever they are read.
        /// </summary>
        [XmlElement("send_time")]
        public string send_time
        {
            get
            {
                return this._sendTime;
            }
            set
            {
                this._sendTime = value;
            }
        }
        
        [XmlElement("pay_time")]
        public string pay_time
        {
            get
            {
                return this._payTime;
            }
            set
            {
                this._payTime = value;
            }
        }
        
        [XmlElement("add_time")]
        public string add_time
        {
            get
            {
                return this._addTime;
            }
            set
            {
                this._addTime = value;
            }
        }
        
        [XmlElement("order_type")]
        public string order_type
        {
            get
            {
                return this._orderType;
            }
            set
            {
                this._orderType = value;
            }
        }
        
        /// <summary>
        /// This text is paired with order_type, but the two are filled from separate elements and
        /// never cross-checked.
        /// </summary>
        [XmlElement("order_type_des")]
        public string order_type_des
        {
            get
            {
                return this._orderTypeDes;
            }
            set
            {
                this._orderTypeDes = value;
            }
        }
        
        [XmlElement("return_code")]
        public string return_code
        {
            get
            {
                return this._returnCode;
            }
            set
            {
                this._returnCode = value;
            }
        }
        
        /// <summary>
        /// This flag is text like isClose, so its values are not restricted to true or false.
        /// </summary>
        [XmlElement("argue_flag")]
        public string argue_flag
        {
            get
            {
                return this._argueFlag;
            }
            set
            {
                this._argueFlag = value;
            }
        }
        
        [XmlElement("status_desc")]
        public string status_desc
        {
            get
            {
                return this._statusDesc;
            }
            set
            {
                this._statusDesc = value;
            }
        }
        
        [XmlElement("confirm_expire")]
        public string confirm_expire
        {
            get
            {
                return this._confirmExpire;
            }
            set
            {
                this._confirmExpire = value;
            }
        }
        
        [XmlElement("original_total_price")]
        public string original_total_price
        {
            get
            {
                return this._originalTotalPrice;
            }
            set
            {
                this._originalTotalPrice = value;
            }
        }
        
        [XmlElement("group_status")]
        public string group_status
        {
            get
            {
                return this._groupStatus;
            }
            set
            {
                this._groupStatus = value;
            }
        }
        
        /// <summary>
        /// The nested element is read into BuyerInfo. If the tag is absent this stays null, so
        /// reading its members needs a null check.
        /// </summary>
        [XmlElement("buyerInfo")]
        public BuyerInfo buyerInfo
        {
            get
            {
                return this._buyerInfo;
            }
            set
            {
                this._buyerInfo = value;
            }
        }
        
        /// <summary>
        /// XmlArray names the wrapper "items" and XmlArrayItem names the repeated child "item". So
        /// &lt;items&gt;&lt;item&gt;…&lt;/item&gt;&lt;item&gt;…&lt;/item&gt;&lt;/items&gt; yields a
        /// two-entry list, and children with any other tag name are not read as entries.
        /// </summary>
        [XmlArrayItem("item")]
        [XmlArray("items")]
        public System.Collections.Generic.IList<Item> Items
        {
            get
            {
                return this._items;
            }
            set
            {
                this._items = value;
            }
        }
        
        /// <summary>
        /// Holds the refund time and amount. Like buyerInfo, it stays null when the element is
        /// missing, because nothing else assigns it.
        /// </summary>
        [XmlElement("refund_info")]
        public RefundInfo refund_info
        {
            get
            {
                return this._refundInfo;
            }
            set
            {
                this._refundInfo = value;
            }
        }
    }
    
    /// <summary>
    /// Holds buyer contact and address data from the "buyerInfo" element. Every part is a separate
    /// string, and nothing here combines province, city, region and address into one value.
    /// </summary>
    public class BuyerInfo
    {
        
        private string _buyerId;
        
        private string _name;
        
        private string _address;
        
        private string _telephone;
        
        private string _province;
        
        private string _city;
        
        private string _region;
        
        private string _selfAddress;
        
        private string _imUrl;
        
        /// <summary>
        /// Tags in this class are snake-case, and the property names reuse the same spelling, but
        /// only the attribute string governs matching.
        /// </summary>
        [XmlElement("buyer_id")]
        public string buyer_id
        {
            get
            {
                return this._buyerId;
            }
            set
            {
                this._buyerId = value;
            }
        }
        
        [XmlElement("name")]
        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }
        
        [XmlElement("address")]
        public string address
        {
            get
            {
                return this._address;
            }
            set
            {
                this._address = value;
            }
        }
        
        [XmlElement("telephone")]
        public string telephone
        {
            get
            {
                return this._telephone;
            }
            set
            {
                this._telephone = value;
            }
        }
        
        [XmlElement("province")]
        public string province
        {
            get
            {
                return this._province;
            }
            set
            {
                this._province = value;
            }
        }
        
        [XmlElement("city")]
        public string city
        {
            get
            {
                return this._city;
            }
            set
            {
                this._city = value;
            }
        }
        
        [XmlElement("region")]
        public string region
        {
            get
            {
                return this._region;
            }
            set
            {
                this._region = value;
            }
        }
        
        /// <summary>
        /// This is distinct from "address". Both are kept, and neither is chosen over the other
        /// here.
        /// </summary>
        [XmlElement("self_address")]
        public string self_address
        {
            get
            {
                return this._selfAddress;
            }
            set
            {
                this._selfAddress = value;
            }
        }
        
        /// <summary>
        /// Kept as plain text, with no check that it forms a valid URL.
        /// </summary>
        [XmlElement("im_url")]
        public string im_url
        {
            get
            {
                return this._imUrl;
            }
            set
            {
                this._imUrl = value;
            }
        }
    }
    
    /// <summary>
    /// Holds refund details from "refund_info". buyer_refund_fee is text like the order's amount
    /// fields, and it is not compared against total_fee or any other amount here.
    /// </summary>
    public class RefundInfo
    {
        
        private string _refundTime;
        
        private string _buyerRefundFee;
        
        [XmlElement("refund_time")]
        public string refund_time
        {
            get
            {
                return this._refundTime;
            }
            set
            {
                this._refundTime = value;
            }
        }
        
        [XmlElement("buyer_refund_fee")]
        public string buyer_refund_fee
        {
            get
            {
                return this._buyerRefundFee;
            }
            set
            {
                this._buyerRefundFee = value;
            }
        }
    }
}
