/*
 * Gathers order parameters for a change. These are the receiver's city, province and area, a
 * source, consignee and sender phones, the order codes to change, item name, product code, product
 * type, a user id, the selling shop name and a Bill_deliveryAddress. Every member except
 * DeliveryAddress is a string, and none is checked here, so null or empty values pass through
 * unchanged.
 */
namespace jalrero.OrderPrint.DbEntity.ViewEntity
{
    public class OrderParasViewEntity
    {
        /// <summary>
        /// 收货人城市
        /// </summary>
        public string City
        {
            get;
            set;
        }
        /// <summary>
        /// 收货人省份
        /// </summary>
        public string Province
        {
            get;
            set;
        }
        /// <summary>
        /// 收货人区域
        /// </summary>
        public string Area
        {
            get;
            set;
        }
        public string SourceFrom
        {
            get;
            set;
        }
        /// <summary>
        /// 收货电话
        /// </summary>
        public string ConsigneePhone
        {
            get;
            set;
        }
        /// <summary>
        /// 发货电话
        /// </summary>
        public string SendPhone
        {
            get;
            set;
        }

        /// <summary>
        /// 要修改的订单编号
        /// </summary>
        public string Codes
        {
            // A single string; any split into several codes is left to the code that reads it.
            get;
            set;
        }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string ItemName
        {
            get;
            set;
        }
        /// <summary>
        /// 要修改的产品code
        /// </summary>
        public string CpCode
        {
            get;
            set;
        }

        public string Producttype
        {
            get;
            set;
        }

        public string User_id
        {
            get;
            set;
        }
        public string SellShopName
        {
            get;
            set;
        }

        /// <summary>
        /// Reference to a separate Bill_deliveryAddress entity; null until set.
        /// </summary>
        public Bill_deliveryAddress DeliveryAddress
        {
            get;
            set;
        }
    }
}
