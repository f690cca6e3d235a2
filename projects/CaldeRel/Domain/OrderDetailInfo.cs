using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace CaldeRel.Domain
{
    /// <summary>
    /// 订单详情
    /// </summary>
    [Serializable]
    public class OrderDetailInfo : MObject
    {
        /// <summary>
        /// 订单号
        /// </summary>
        [JsonProperty("orderno")]
        public string Orderno { get; set; }
        /// <summary>
        /// 下单时间
        /// </summary>
        [JsonProperty("createtime")]
        public string CreateTime { get; set; }
        /// <summary>
        /// 支付时间
        /// </summary>
        [JsonProperty("paytime")]
        public string PayTime { get; set; }
        /// <summary>
        /// 发货时间
        /// </summary>
        [JsonProperty("shiptime")]
        public string ShipTime { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        [JsonProperty("modifytime")]
        public string ModifyTime { get; set; }
        /// <summary>
        /// 订单实付金额
        /// </summary>
        [JsonProperty("payamount")]
        public decimal PayAmount { get; set; }
        /// <summary>
        /// 优惠金额
        /// </summary>
        [JsonProperty("discount")]
        public decimal Discount { get; set; }
        /// <summary>
        ///支付运费
        /// </summary>
        [JsonProperty("payexpress")]
        public decimal PayExpress { get; set; }
        /// <summary>
        /// 支付方式
        /// </summary>
        [JsonProperty("paytype")]
        public int PayType { get; set; }
        /// <summary>
        /// 买家(收件人)地区
        /// </summary>
        [JsonProperty("buyerarea")]
        public string BuyerArea { get; set; }
        /// <summary>
        /// 买家(收件人)地址
        /// </summary>
        [JsonProperty("buyeraddress")]
        public string BuyerAddress { get; set; }
        /// <summary>
        /// 买家(收件人)姓名
        /// </summary>
        [JsonProperty("buyername")]
        public string BuyerName { get; set; }
        /// <summary>
        /// 买家(收件人)手机号码
        /// </summary>
        [JsonProperty("buyerphone")]
        public string BuyerPhone { get; set; }
        /// <summary>
        /// 买家(收件人)固定电话
        /// </summary>
        [JsonProperty("buyertel")]
        public string BbuyerTel { get; set; }
        /// <summary>
        /// 物流公司名称
        /// </summary>
        [JsonProperty("expressname")]
        public string ExpressName { get; set; }
        /// <summary>
        /// 快递单号
        /// </summary>
        [JsonProperty("expresscode")]
        public string ExpressCode { get; set; }
        /// <summary>
        /// 买家订单备注
        /// </summary>
        [JsonProperty("remark")]
        public string Remark { get; set; }
        /// <summary>
        /// 内部备注
        /// </summary>
        [JsonProperty("sellremark")]
        public string SellreMark { get; set; }
        /// <summary>
        /// 订单状态
        /// </summary>
        [JsonProperty("status")]
        public string Status { get; set; }
        /// <summary>
        /// 省市分地区名称
        /// </summary>
        [JsonProperty("area")]
        public string Area { get; set; }
        /// <summary>
        /// 用户名
        /// </summary>
        [JsonProperty("username")]
        public string UserName { get; set; }
        /// <summary>
        /// 省市区匹配
        /// </summary>
        [JsonProperty("new_area")]
        public string New_Area { get; set; }
        /// <summary>
        /// 订单实际金额
        /// </summary>
        [JsonProperty("realmoney")]
        public decimal RealMoney { get; set; }
        /// <summary>
        /// 订单商品列表
        /// </summary>
        [JsonProperty("goodslist")]
        public IList<OrderDetailGoods> DetailGoods { get; set; }
    }
}
