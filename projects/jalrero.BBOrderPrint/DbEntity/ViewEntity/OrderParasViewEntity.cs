using System;

namespace jalrero.BBOrderPrint.DbEntity.ViewEntity
{
    /// <summary>
    /// 订单的视图类
    /// </summary>
    public class OrderParasViewEntity
    {
        /// <summary>
        /// 收货市/区
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// 收货省
        /// </summary>
        public string Province { get; set; }

        /// <summary>
        /// 收货区/县
        /// </summary>
        public string Area { get; set; }

        /// <summary>
        /// 订单来源
        /// </summary>
        public string SourceFrom { get; set; }

        /// <summary>
        /// 收货人手机
        /// </summary>
        public string ConsigneePhone { get; set; }

        /// <summary>
        /// 发件人手机
        /// </summary>
        public string SendPhone { get; set; }

        /// <summary>
        /// 物流单号
        /// </summary>
        public string Codes { get; set; }

        /// <summary>
        /// 订单标题
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 物流方式
        /// </summary>
        public String CpCode { get; set; }

        /// <summary>
        /// 服务类型
        /// </summary>
        public String Producttype { get; set; }

        /// <summary>
        /// 会员id
        /// </summary>
        public String User_id { get; set; }

        /// <summary>
        /// 发货人(订单的发件人)
        /// </summary>
        public string SellShopName { get; set; }

        /// <summary>
        /// 订单
        /// </summary>
        public Bill_deliveryAddress DeliveryAddress { get; set; }
    }
}
