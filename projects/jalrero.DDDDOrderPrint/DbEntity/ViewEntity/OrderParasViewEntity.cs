using jalrero.DDDDOrderPrint.DbEntity;

namespace jalrero.DDDDOrderPrint.DbEntity.ViewEntity
{
    /// <summary>
    /// Carries the recipient, sender and order values that are passed together in one object.
    /// </summary>
    public class OrderParasViewEntity
    {
        /// <summary>
        ///  收件人城市
        ///</summary>
        public string City { get; set; }
       
        /// <summary>
        ///  收件人省份
        ///</summary>
        public string Province { get; set; }

        /// <summary>
        ///  收件人区
        ///</summary>
        public string Area { get; set; }

        /// <summary>
        ///  订单类型  0：网购 1：代销
        ///</summary>
        public string SourceFrom { get; set; }

        /// <summary>
        ///  收件人手机号
        ///</summary>
        public string ConsigneePhone { get; set; }

        /// <summary>
        ///  发件人手机号
        ///</summary>
        public string SendPhone { get; set; }

        /// <summary>
        ///  订单号
        ///</summary>
        public string Codes { get; set; }

        /// <summary>
        ///  商品名称
        ///</summary>
        public string ItemName { get; set; }

        /// <summary>
        ///  物流公司编码
        ///</summary>
        public string CpCode { get; set; }

        /// <summary>
        /// Holds the product type as a plain string; the code here sets no allowed values.
        /// </summary>
        public string Producttype { get; set; }
        
        /// <summary>
        ///  淘宝用户ID
        ///</summary>
        public string User_id { get; set; }

        /// <summary>
        ///  网店名称
        ///</summary>
        public string SellShopName { get; set; }

        /// <summary>
        ///   发货地址实体
        ///</summary>
        public Bill_deliveryAddress DeliveryAddress { get; set; }
    }

    
}
