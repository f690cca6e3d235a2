/*
 * Holds order parameters (location parts, phones, codes, item name, CpCode, user and shop name) as
 * plain strings with no validation or conversion, plus a separate DeliveryAddress record.
 */
namespace jalrero.PDDOrderPrint.DbEntity.ViewEntity
{
    public class OrderParasViewEntity
    {
        public string City { get; set; }
        public string Province { get; set; }
        public string Area { get; set; }
        public string SourceFrom { get; set; }
        public string ConsigneePhone { get; set; }
        public string SendPhone { get; set; }
        public string Codes { get; set; }
        public string ItemName { get; set; }
        public string CpCode { get; set; }
        public string Producttype { get; set; }
        public string User_id { get; set; }
        public string SellShopName { get; set; }

        /// <summary>
        /// 单独收件人地址
        /// </summary>
        public Bill_deliveryAddress DeliveryAddress { get; set; }
    }
}
