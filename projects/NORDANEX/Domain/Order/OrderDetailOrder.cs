/*
 * Holds one order's detail as read from a response. Each property wraps a private field and
 * carries an XmlElement or XmlArray name that ties it to a snake_case element of the payload. No
 * value is converted or checked here: money amounts, timestamps and identifiers stay as the text
 * received, so callers must parse them themselves. A property the parser never sets stays null, or
 * 0 for DeliverStatus. The class inherits from MObject and is marked Serializable, so its private
 * fields are what a runtime serializer copies.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace NORDANEX.Domain.Order
{
    /// <summary>
    /// Serializable works on fields, so the private field names define the runtime-serialized form.
    /// The Xml attributes on the properties define the element names, so renaming a field and
    /// renaming an element affect different formats.
    /// </summary>
    [Serializable]
    public class OrderDetailOrder : MObject
    {
        /// <summary>
        /// 订单号
        /// </summary>
        private string _orderId;
        /// <summary>
        /// 订单号
        /// </summary>
        [XmlElement("order_id")]
        public string OrderId
        {
            // The order number is kept as text, so values with leading zeros, or values too long
            // for a long, pass through unchanged.
            get { return this._orderId; }
            // The setter stores whatever text arrives, including null or empty, with no trimming
            // or checks. Every string property below works the same way.
            set { _orderId = value; }
        }
        /// <summary>
        /// 订单状态
        /// </summary>
        private string _statusText;
        /// <summary>
        /// 订单状态
        /// </summary>
        [XmlElement("status_text")]
        public string StatusText
        {
            get { return this._statusText; }
            set { _statusText = value; }
        }
        /// <summary>
        /// 订单总价
        /// </summary>
        private string _totalPrice;
        /// <summary>
        /// 订单总价
        /// </summary>
        [XmlElement("total_price")]
        public string TotalPrice
        {
            // Amounts stay strings such as "12.50". Totalling them with ExpressPrice or the coupon
            // fields needs parsing, and decimal.Parse under a culture with a comma decimal
            // separator would read "12.50" as 1250.
            get { return this._totalPrice; }
            set { _totalPrice = value; }
        }
        /// <summary>
        /// 订单创建时间
        /// </summary>
        private string _ctime;
        /// <summary>
        /// 订单创建时间
        /// </summary>
        [XmlElement("ctime")]
        public string Ctime
        {
            // Timestamps are kept verbatim in the payload's format. Comparing two of them as
            // strings orders them correctly only when both use the same fixed-width layout.
            get { return this._ctime; }
            set { _ctime = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        private string _comment;
        /// <summary>
        /// 备注
        /// </summary>
        [XmlElement("comment")]
        public string Comment
        {
            get { return this._comment; }
            set { _comment = value; }
        }
        /// <summary>
        /// 运费金额
        /// </summary>
        private string _expressPrice;
        /// <summary>
        /// 运费金额
        /// </summary>
        [XmlElement("express_price")]
        public string ExpressPrice
        {
            get { return this._expressPrice; }
            set { _expressPrice = value; }
        }
        /// <summary>
        /// 物流单号
        /// </summary>
        private string _expressId;
        /// <summary>
        /// 物流单号
        /// </summary>
        [XmlElement("express_id")]
        public string ExpressId
        {
            get { return this._expressId; }
            set { _expressId = value; }
        }
        /// <summary>
        /// 发货物流公司
        /// </summary>
        private string _expressCompany;
        /// <summary>
        /// 发货物流公司
        /// </summary>
        [XmlElement("express_company")]
        public string ExpressCompany
        {
            get { return this._expressCompany; }
            set { _expressCompany = value; }
        }
        /// <summary>
        /// 付款时间
        /// </summary>
        private string _payTime;
        /// <summary>
        /// 付款时间
        /// </summary>
        [XmlElement("pay_time")]
        public string PayTime
        {
            // PayTime, SendTime and ReceiveTime are independent strings, so nothing here enforces
            // that payment comes before shipment or receipt.
            get { return this._payTime; }
            set { _payTime = value; }
        }
        /// <summary>
        /// 发货时间
        /// </summary>
        private string _sendTime;
        /// <summary>
        /// 发货时间
        /// </summary>
        [XmlElement("send_time")]
        public string SendTime
        {
            get { return this._sendTime; }
            set { _sendTime = value; }
        }
        /// <summary>
        /// 状态最后变改时间
        /// </summary>
        private string _lastStatusTime;
        /// <summary>
        /// 状态最后变改时间
        /// </summary>
        [XmlElement("last_status_time")]
        public string LastStatusTime
        {
            get { return this._lastStatusTime; }
            set { _lastStatusTime = value; }
        }
        /// <summary>
        /// 订单过期时间
        /// </summary>
        private string _payTimeOut;
        /// <summary>
        /// 订单过期时间
        /// </summary>
        [XmlElement("pay_time_out")]
        public string PayTimeOut
        {
            // The three time-out fields are also plain text, so any deadline check has to parse
            // them first.
            get { return this._payTimeOut; }
            set { _payTimeOut = value; }
        }
        /// <summary>
        /// 物流过期时间
        /// </summary>
        private string _receiveTimeOut;
        /// <summary>
        /// 物流过期时间
        /// </summary>
        [XmlElement("receive_time_out")]
        public string ReceiveTimeOut
        {
            get { return this._receiveTimeOut; }
            set { _receiveTimeOut = value; }
        }
        /// <summary>
        /// 售后过期时间
        /// </summary>
        private string _serviceTimeOut;
        /// <summary>
        /// 售后过期时间
        /// </summary>
        [XmlElement("service_time_out")]
        public string ServiceTimeOut
        {
            get { return this._serviceTimeOut; }
            set { _serviceTimeOut = value; }
        }
        /// <summary>
        /// 卖家优惠（商家折扣）
        /// </summary>
        private string _couponShop;
        /// <summary>
        /// 卖家优惠（商家折扣）
        /// </summary>
        [XmlElement("coupon_shop")]
        public string CouponShop
        {
            // CouponShop, CouponPlatform, WeixinCouponPrice and CoinPrice are separate amounts,
            // and none of them is subtracted from TotalPrice here.
            get { return this._couponShop; }
            set { _couponShop = value; }
        }
        /// <summary>
        /// 平台优惠
        /// </summary>
        private string _couponPlatform;
        /// <summary>
        /// 平台优惠
        /// </summary>
        [XmlElement("coupon_platform")]
        public string CouponPlatform
        {
            get { return this._couponPlatform; }
            set { _couponPlatform = value; }
        }
        /// <summary>
        /// 微信优惠券
        /// </summary>
        private string _weixinCouponPrice;
        /// <summary>
        /// 微信优惠券
        /// </summary>
        [XmlElement("weixin_coupon_price")]
        public string WeixinCouponPrice
        {
            get { return this._weixinCouponPrice; }
            set { _weixinCouponPrice = value; }
        }
        /// <summary>
        /// 买家昵称
        /// </summary>
        private string _buyerNickname;
        /// <summary>
        /// 买家昵称
        /// </summary>
        [XmlElement("buyer_nickname")]
        public string BuyerNickname
        {
            get { return this._buyerNickname; }
            set { _buyerNickname = value; }
        }
        /// <summary>
        /// 买家id
        /// </summary>
        private string _uid;
        /// <summary>
        /// 买家id
        /// </summary>
        [XmlElement("uid")]
        public string Uid
        {
            // The buyer id is text like the order number and is never converted.
            get { return this._uid; }
            set { _uid = value; }
        }
        /// <summary>
        /// 发货状态
        /// </summary>
        private long _deliverStatus;
        /// <summary>
        /// 发货状态
        /// </summary>
        [XmlElement("deliver_status")]
        public long DeliverStatus
        {
            // DeliverStatus is the only numeric field. As a long it reads 0 when never set, which
            // cannot be told apart from an explicit 0.
            get { return this._deliverStatus; }
            set { _deliverStatus = value; }
        }
        /// <summary>
        /// 物流信息
        /// </summary>
        private IList<string> _express;
        /// <summary>
        /// 物流信息
        /// </summary>
        [XmlArrayItem("express")]
        [XmlArray("express")]
        public IList<string> Express
        {
            // XmlArray and XmlArrayItem both use the name express, so the data is a wrapper
            // holding one express child per string:
            // <express><express>A</express><express>B</express></express> gives a two-item list.
            // The getter returns the stored list itself, not a copy.
            get { return this._express; }
            // Assigning stores the caller's list reference, so later changes to that list show up
            // here. Null is accepted.
            set { _express = value; }
        }
        /// <summary>
        /// 确认收货时间
        /// </summary>
        private string _receiveTime;
        /// <summary>
        /// 确认收货时间
        /// </summary>
        [XmlElement("receive_time")]
        public string ReceiveTime
        {
            get { return this._receiveTime; }
            set { _receiveTime = value; }
        }
        /// <summary>
        /// 平台币（订单用平台币抵了多少钱）
        /// </summary>
        private string _coinPrice;

        /// <summary>
        /// 平台币（订单用平台币抵了多少钱）
        /// </summary>
        [XmlElement("coin_price")]
        public string CoinPrice
        {
            // The platform coin offset also stays text and is read and written without conversion.
            get { return this._coinPrice; }
            set { _coinPrice = value; }
        }
    }
}
