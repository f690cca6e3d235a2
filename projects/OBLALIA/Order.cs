/*
 * Describes one order as exchanged in JSON: its number and the call outcome, the buyer and
 * delivery address, the amounts, logistics and payment details, remarks, its line items, and its
 * logistics and after-sale statuses. Every property is a plain get/set over a private field and
 * carries a JsonProperty name, so the JSON keys are fixed by the attributes rather than by the C#
 * names. All scalar values, including amounts and times, are kept as strings exactly as received,
 * and nothing here parses or checks them. Because the class is marked Serializable, runtime
 * serialization stores these private fields by name, so renaming a field changes that format even
 * though the JSON keys stay the same.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace OBLALIA
{
    /// <summary>
    /// 订单
    /// </summary>
    [Serializable]
    public class Order
    {
        /// <summary>
        /// Order number; it is the only field that names the order, so code matching orders by it
        /// gets no help from the class if it is null or duplicated.
        /// </summary>
        private string orderSN;
        /// <summary>
        /// Call outcome kept as text, not bool, so callers must compare the exact string the
        /// service sends.
        /// </summary>
        private string result;
        /// <summary>
        /// Payment time as raw text; no date format is enforced, so parsing it is left to the
        /// caller.
        /// </summary>
        private string payTime;
        /// <summary>
        /// Error reason that goes with result; this class sets no rule on whether it is filled on
        /// success.
        /// </summary>
        private string cause;
        private string buyerName;
        private string buyerID;
        /// <summary>
        /// Creation time, stored as unparsed text like payTime and shippingTime.
        /// </summary>
        private string createdTime;
        private string country;
        private string province;
        private string city;
        private string town;
        private string address;
        private string zip;
        private string email;
        private string phone;
        /// <summary>
        /// Order total as text; together with goodsAmount and discountAmount it is stored
        /// independently, and the class computes or checks no total from them.
        /// </summary>
        private string orderAmount;
        private string goodsAmount;
        private string discountAmount;
        /// <summary>
        /// Carrier name, paired with trackingNumber; neither is required to be set when the other
        /// is.
        /// </summary>
        private string logisticsName;
        private string trackingNumber;
        private string shippingTime;
        /// <summary>
        /// Postage as text, not included in any amount here.
        /// </summary>
        private string postage;
        private string payNo;
        /// <summary>
        /// Payment method code; values outside the ones listed on PayType are accepted as they are.
        /// </summary>
        private string payType;
        private string idNum;
        private string customerRemark;
        private string sellMemo;
        private string invoiceTitle;
        /// <summary>
        /// Line items, read from the JSON key itemList; it stays null rather than empty when that
        /// key is missing, so loops over ItemList need a null check.
        /// </summary>
        private List<Item> items;
        /// <summary>
        /// Backs OrderStatus and is read from the JSON key orderStatus, although its listed values
        /// are logistics states such as ACCEPT or SIGN.
        /// </summary>
        private string logisticsStatus;
        /// <summary>
        /// After-sale state as a plain string such as REFUND_WAITING; it is not an enum, so an
        /// unexpected value is stored unchanged and comparisons must match the exact text.
        /// </summary>
        private string refundStatus;

        /// <summary>
        /// 订单编号
        /// </summary>
        [JsonProperty("orderSN")]
        public string OrderSN { get => orderSN; set => orderSN = value; }
        /// <summary>
        /// 接口调用是否成功
        /// </summary>
        [JsonProperty("result")]
        public string Result { get => result; set => result = value; }

        /// <summary>
        /// 付款时间
        /// </summary>
        [JsonProperty("payTime")]
        public string PayTime { get => payTime; set => payTime = value; }

        /// <summary>
        /// 接口错误原因
        /// </summary>
        [JsonProperty("cause")]
        public string Cause { get => cause; set => cause = value; }

        /// <summary>
        /// 买家姓名
        /// </summary>
        [JsonProperty("buyerName")]
        public string BuyerName { get => buyerName; set => buyerName = value; }

        /// <summary>
        /// 买家EID
        /// </summary>
        [JsonProperty("buyerID")]
        public string BuyerID { get => buyerID; set => buyerID = value; }

        /// <summary>
        /// 订单创建时间
        /// </summary>
        [JsonProperty("createdTime")]
        public string CreatedTime { get => createdTime; set => createdTime = value; }
        /// <summary>
        /// 国家
        /// </summary>
        [JsonProperty("country")]
        public string Country { get => country; set => country = value; }
        /// <summary>
        /// 省
        /// </summary>
        [JsonProperty("province")]
        public string Province { get => province; set => province = value; }

        /// <summary>
        /// 市
        /// </summary>
        [JsonProperty("city")]
        public string City { get => city; set => city = value; }

        /// <summary>
        /// 镇
        /// </summary>
        [JsonProperty("town")]
        public string Town { get => town; set => town = value; }

        /// <summary>
        /// 地址
        /// </summary>
        [JsonProperty("address")]
        public string Address { get => address; set => address = value; }
        /// <summary>
        /// 邮政编码
        /// </summary>
        [JsonProperty("zip")]
        public string Zip { get => zip; set => zip = value; }

        /// <summary>
        /// 邮箱
        /// </summary>
        [JsonProperty("email")]
        public string Email { get => email; set => email = value; }
        /// <summary>
        /// 手机号
        /// </summary>
        [JsonProperty("phone")]
        public string Phone { get => phone; set => phone = value; }

        /// <summary>
        /// 订单金额
        /// </summary>
        [JsonProperty("orderAmount")]
        public string OrderAmount { get => orderAmount; set => orderAmount = value; }
        /// <summary>
        /// 商品总金额
        /// </summary>
        [JsonProperty("goodsAmount")]
        public string GoodsAmount { get => goodsAmount; set => goodsAmount = value; }
        /// <summary>
        /// 折扣金额
        /// </summary>
        [JsonProperty("discountAmount")]
        public string DiscountAmount { get => discountAmount; set => discountAmount = value; }
        /// <summary>
        /// 运单公司名称
        /// </summary>
        [JsonProperty("logisticsName")]
        public string LogisticsName { get => logisticsName; set => logisticsName = value; }
        /// <summary>
        /// 快递单号
        /// </summary>
        [JsonProperty("trackingNumber")]
        public string TrackingNumber { get => trackingNumber; set => trackingNumber = value; }

        /// <summary>
        /// 发货时间
        /// </summary>
        [JsonProperty("shippingTime")]
        public string ShippingTime { get => shippingTime; set => shippingTime = value; }
        /// <summary>
        /// 邮资
        /// </summary>
        [JsonProperty("postage")]
        public string Postage { get => postage; set => postage = value; }
        /// <summary>
        /// 支付交易号
        /// </summary>
        [JsonProperty("payNo")]
        public string PayNo { get => payNo; set => payNo = value; }
        /// <summary>
        /// 支付方式枚举值：WXPAY，微信支持，ALIPAY，支付宝支付
        /// </summary>
        [JsonProperty("payType")]
        public string PayType { get => payType; set => payType = value; }

        /// <summary>
        /// 买家身份证号
        /// </summary>
        [JsonProperty("idNum")]
        public string IdNum { get => idNum; set => idNum = value; }

        /// <summary>
        /// 买家备注
        /// </summary>
        [JsonProperty("customerRemark")]
        public string CustomerRemark { get => customerRemark; set => customerRemark = value; }

        /// <summary>
        /// 卖家备注
        /// </summary>
        [JsonProperty("sellMemo")]
        public string SellMemo { get => sellMemo; set => sellMemo = value; }

        /// <summary>
        /// 发票抬头
        /// </summary>
        [JsonProperty("invoiceTitle")]
        public string InvoiceTitle { get => invoiceTitle; set => invoiceTitle = value; }
        /// <summary>
        /// 订单行列表
        /// </summary>
        [JsonProperty("itemList")]
        public List<Item> ItemList { get => items; set => items = value; }

        /// <summary>
        /// 订单状态枚举值，遍历时输出具体值：NOT_LOGISTICS，无物流信息；ACCEPT，揽件；DELIVERING，派件中；DELAY，物流滞留；RETURN，物流退件；REJECT，拒签；ARRIVED，到达待取；TAKEN，已取件；SIGN，签收；
        /// </summary>
        [JsonProperty("orderStatus")]
        public string OrderStatus { get => logisticsStatus; set => logisticsStatus = value; }

        /// <summary>
        /// 售后状态：INIT, REFUND_WAITING, CONFIRM_WAITING, REFUND_SUCCESSFUL, REFUND_CANCELED, NON_REFUND
        /// </summary>
        [JsonProperty("refundStatus")]
        public string RefundStatus { get => refundStatus; set => refundStatus = value; }

    }
}
