using System;

namespace jalrero.CaiGouDan.DbEntity.ViewEntity
{
    /// <summary>
    /// Plain parameter holder; no property is checked or filled here, so every string starts null.
    /// </summary>
    public class OrderParasViewEntity
    {
        public String City { get; set; }

        public String Province { get; set; }

        public String Area { get; set; }
        /// <summary>
        /// 订单来源
        /// </summary>
        public String SourceFrom { get; set; }
        /// <summary>
        /// 收件人手机号、固话、分机号。
        /// </summary>
        public String ConsigneePhone { get; set; }
        /// <summary>
        /// 发件人手机号、固话、分机号。
        /// </summary>
        public String SendPhone { get; set; }
        /// <summary>
        /// Codes is a single string; nothing here splits or checks it.
        /// </summary>
        public String Codes { get; set; }
        /// <summary>
        /// 产品名称
        /// </summary>
        public String ItemName { get; set; }
        /// <summary>
        /// 产品编码
        /// </summary>
        public String CpCode { get; set; }

        /// <summary>
        /// 包裹产品类型
        /// </summary>
        public String Producttype { get; set; }

        /// <summary>
        /// 包裹用户Id
        /// </summary>

        public String User_id { get; set; }

        /// <summary>
        /// 发件人网店名称
        /// </summary>
        public String SellShopName { get; set; }

        /// <summary>
        /// Starts null, so readers must check it before using the address.
        /// </summary>
        public Bill_deliveryAddress DeliveryAddress { get; set; }
    }
}
