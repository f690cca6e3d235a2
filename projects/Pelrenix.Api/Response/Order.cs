/*
 * Data shapes for order replies. Order holds one order's buyer, receiver, timing, money, shipping
 * and invoice fields plus its line items, and OrderItem holds one line. OrderDeliveryAddResponse
 * carries a single result string. The XmlElement names drive the XML path of PelrenixParser. The
 * JSON path uses Newtonsoft.Json, which matches JSON keys to property names case-insensitively and
 * ignores these attributes.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Pelrenix.Api.Response
{
    [Serializable]
    public class Order
    {
        [XmlElement("orderCode")]
        public string OrderCode { get; set; }

        /// <summary>
        /// An int: on the XML path, text that does not parse as an integer makes deserialization
        /// throw, and a missing element leaves 0.
        /// </summary>
        [XmlElement("orderStatus")]
        public int OrderStatus { get; set; }

        [XmlElement("buyerId")]
        public string BuyerId { get; set; }

        [XmlElement("receiverName")]
        public String ReceiverName { get; set; }

        /// <summary>
        /// The element name is spelled receiverMoblie, so XML must use that spelling.
        /// </summary>
        [XmlElement("receiverMoblie")]
        public String ReceiverMoblie { get; set; }

        [XmlElement("receiverProvince")]
        public String ReceiverProvince { get; set; }

        [XmlElement("receiverCity")]
        public String ReceiverCity { get; set; }

        [XmlElement("receiverDistrict")]
        public String ReceiverDistrict { get; set; }

        [XmlElement("receiverStreet")]
        public String ReceiverStreet { get; set; }

        [XmlElement("receiverAddress")]
        public String ReceiverAddress { get; set; }

        [XmlElement("receiverPostCode")]
        public String ReceiverPostCode { get; set; }

        [XmlElement("orderTime")]
        public String OrderTime { get; set; }

        [XmlElement("paySuccessTime")]
        public String PaySuccessTime { get; set; }

        [XmlElement("deliverTime")]
        public String DeliverTime { get; set; }

        [XmlElement("completeTime")]
        public String CompleteTime { get; set; }

        [XmlElement("signInTime")]
        public String SignInTime { get; set; }

        /// <summary>
        /// Money values here stay strings, as received, while OrderItem holds its amounts as float.
        /// </summary>
        [XmlElement("orderPayment")]
        public String OrderPayment { get; set; }

        [XmlElement("couponAmount")]
        public String CouponAmount { get; set; }

        [XmlElement("platformCoupon")]
        public String PlatformCoupon { get; set; }


        [XmlElement("expressFee")]
        public String ExpressFee { get; set; }

        /// <summary>
        /// The property name starts lower-case; XML still uses the element name, and JSON matching
        /// ignores case.
        /// </summary>
        [XmlElement("expressCompany")]
        public String expressCompany { get; set; }

        [XmlElement("expressNo")]
        public String ExpressNo { get; set; }

        [XmlElement("isNeedInvoice")]
        public String IsNeedInvoice { get; set; }

        [XmlElement("invoiceTitle")]
        public String InvoiceTitle { get; set; }

        [XmlElement("invoiceContent")]
        public String InvoiceContent { get; set; }

        [XmlElement("orderRemark")]
        public String OrderRemark { get; set; }

        [XmlElement("sellerRemark")]
        public String SellerRemark { get; set; }

        [XmlElement("sellerComments")]
        public String SellerComments { get; set; }

        [XmlElement("orderItems")]
        public IList<OrderItem> OrderItems { get; set; }
    }

    /// <summary>
    /// One order line; its amounts are float, so values are parsed as numbers and a missing element
    /// gives 0.
    /// </summary>
    public class OrderItem {

        [XmlElement("orderCode")]
        public String OrderCode {get;set;}


        [XmlElement("skuId")]
        public String SkuId {get;set;}

        [XmlElement("skuName")]
        public String SkuName { get; set; }

        [XmlElement("productCode")]
        public String ProductCode { get; set; }

        [XmlElement("productName")]
        public String ProductName { get; set; }

        [XmlElement("originPrice")]
        public float OriginPrice { get; set; }

        [XmlElement("payAmount")]
        public float PayAmount { get; set; }

        [XmlElement("couponAmount")]
        public float CouponAmount { get; set; }


        [XmlElement("platformCoupon")]
        public float PlatformCoupon { get; set; }

        [XmlElement("quantity")]
        public int quantity { get; set; }

        [XmlElement("activityPay")]
        public float ActivityPay { get; set; }

        [XmlElement("barCode")]
        public String BarCode { get; set; }

        [XmlElement("sellerEan")]
        public String SellerEan { get; set; }

        [XmlElement("itemState")]
        public int ItemState { get; set; }
    }

    /// <summary>
    /// Reply to a delivery add, with the outcome in one result string; it derives from
    /// PelrenixResponse, so PelrenixClient.Execute can return it.
    /// </summary>
    public class OrderDeliveryAddResponse : PelrenixResponse
    {
        [XmlElement("result")]
        public string Result { get; set; }
    }

    
    
}
