namespace jalrero.PelvaRix.DbEntity.ViewEntity
{
    /// <summary>
    /// 订单查询参数视图类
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
        /// 订单来源
        /// </summary>
        public string SourceFrom { get; set; }

        /// <summary>
        /// 收件人电话
        /// </summary>
        public string ConsigneePhone { get; set; }

        /// <summary>
        /// 发件人电话
        /// </summary>
        public string SendPhone { get; set; }

        /// <summary>
        /// 订单编号
        /// </summary>
        public string Codes { get; set; }

        /// <summary>
        /// 物品名称
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 商家编码
        /// </summary>
        public string CpCode { get; set; }

        /// <summary>
        /// 货物类型
        /// 0-文件类 1-平邮包裹类 2-快递物流类3-代收类
        /// </summary>
        public string Producttype { get; set; }

        /// <summary>
        /// 用户id在平台唯一标识
        /// </summary>
        public string User_id { get; set; }

        /// <summary>
        /// 店铺名
        /// </summary>
        public string SellShopName { get; set; }

        /// <summary>
        /// 快递收件人地址信息
        /// </summary>
        public Bill_deliveryAddress DeliveryAddress
        {
            // Structured receiver address, kept apart from the flat Province, City and Area
            // strings above.
            get;
            set;
        }
    }
}
