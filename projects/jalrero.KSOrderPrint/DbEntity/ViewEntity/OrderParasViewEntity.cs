namespace jalrero.KSOrderPrint.DbEntity.ViewEntity
{
    /// <summary>
    /// Bag of order values passed between layers; nothing here checks that any of them are set, so
    /// every string may be null.
    /// </summary>
    public class OrderParasViewEntity
    {
        /// <summary>
        /// 市
        /// </summary>
        public string City { get; set; }

        public string Province { get; set; }

        /// <summary>
        /// 区
        /// </summary>
        public string Area { get; set; }

        /// <summary>
        /// 订单来源
        /// </summary>
        public string SourceFrom { get; set; }

        public string ConsigneePhone { get; set; }

        public string SendPhone { get; set; }

        /// <summary>
        /// 快递公司代码
        /// </summary>
        public string Codes { get; set; }

        /// <summary>
        /// 快递公司名称
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 快递公司所属系统Code
        /// </summary>
        public string CpCode { get; set; }

        /// <summary>
        /// Stored exactly as received; no code here limits or converts its value.
        /// </summary>
        public string Producttype { get; set; }
        

        /// <summary>
        /// Kept as a string, so an id is compared as text, not as a number.
        /// </summary>
        public string User_id { get; set; }


        /// <summary>
        /// 店铺名称
        /// </summary>
        public string SellShopName { get; set; }

        /// <summary>
        /// 发货地址
        /// </summary>
        public Bill_deliveryAddress DeliveryAddress { get; set; }
        

        

    }
}
