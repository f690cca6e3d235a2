// ShippedOrderEntity: one shipped order as the tool posts it to and reads it from the express-info handler (no part holds it; written from its users).
namespace jalrero.ELMDDOrderPrint.DbEntity
{
    public class ShippedOrderEntity
    {
        public string ShopId { get; set; }

        public string OrderId { get; set; }

        public int ExpressId { get; set; }

        public string ExpressName { get; set; }

        public string ExpressNo { get; set; }
    }
}
