namespace jalrero.JdOrderPrint.DbEntity.ViewEntity
{
    /// <summary>
    /// Order details used when shipping. Every member is a string or an object reference, so any of
    /// them may be null when left unfilled.
    /// </summary>
    public class OrderParasViewEntity
    {
        /// <summary>
        /// 城市
        /// </summary>
        public string City { get; set; }
        /// <summary>
        /// 省份
        /// </summary>
        public string Province { get; set; }
        /// <summary>
        /// 区域
        /// </summary>
        public string Area { get; set; }
        /// <summary>
        /// 订单来源，online或者offline
        /// </summary>
        public string SourceFrom { get; set; }
        /// <summary>
        /// 收货人电话
        /// </summary>
        public string ConsigneePhone { get; set; }
        /// <summary>
        /// 发货人电话
        /// </summary>
        public string SendPhone { get; set; }
        //订单编号
        public string Codes { get; set; }
        /// <summary>
        /// 物品名称
        /// </summary>
        public string ItemName { get; set;}
        /// <summary>
        /// 淘宝中可以没有Cpcode，需要通过商品ID获取之后赋值
        /// </summary>
        public string CpCode { get; set; }

        /// <summary>
        /// Producttype is free text, not a VenderTypeEnum value.
        /// </summary>
        public string Producttype { get; set; }

        /// <summary>
        /// 买家的NICK
        /// </summary>
        public string User_id { get; set; }

        /// <summary>
        /// The full address object sits beside the plain-text City, Province and Area, so the two
        /// can disagree if only one is updated.
        /// </summary>
        public Bill_deliveryAddress DeliveryAddress { get; set; }
        /// <summary>
        /// 淘宝订单-卖家店铺名称
        /// </summary>
        public string SellShopName { get; set; }
    }
}
