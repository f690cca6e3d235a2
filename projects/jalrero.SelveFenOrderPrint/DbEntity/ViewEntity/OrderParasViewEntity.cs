using jalrero.SelveFenOrderPrint.DbEntity;

namespace jalrero.SelveFenOrderPrint.DbEntity.ViewEntity
{
    /// <summary>
    /// Plain holder of order filter and print values. Every property starts as null until it is
    /// assigned.
    /// </summary>
    public class OrderParasViewEntity
    {
        /// <summary>
        /// 市
        /// </summary>
        public string City { get; set; }
        /// <summary>
        /// 省
        /// </summary>
        public string Province { get; set; }
        /// <summary>
        /// 区
        /// </summary>
        public string Area { get; set; }
        /// <summary>
        /// 来源
        /// </summary>
        public string SourceFrom { get; set; }
        /// <summary>
        /// 收货人电话
        /// </summary>
        public string ConsigneePhone { get; set; }
        /// <summary>
        /// 发件人电话
        /// </summary>
        public string SendPhone { get; set; }
        /// <summary>
        /// 商品简称
        /// </summary>
        public string Codes { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string ItemName { get; set; }
        /// <summary>
        /// 快递公司编码
        /// </summary>
        public string CpCode { get; set; }
        /// <summary>
        /// 物流类型
        /// </summary>
        public string Producttype { get; set; }
        /// <summary>
        /// 用户ID
        /// </summary>
        public string User_id { get; set; }
        /// <summary>
        /// 店铺名称
        /// </summary>
        public string SellShopName { get; set; }
        /// <summary>
        /// 收货地址
        /// </summary>
        public Bill_deliveryAddress DeliveryAddress { get; set; }
    }
}
