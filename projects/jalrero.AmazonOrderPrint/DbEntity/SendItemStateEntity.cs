/*
 * Result of shipping one order, which reports invoice success separately from the shipment's own
 * Success flag.
 */
namespace jalrero.AmazonOrderPrint.DbEntity
{
    public class SendItemStateEntity
    {
        public int orderId { get; set; }
        public bool Success { get; set; }
        public string Errors { get; set; }
        public bool InvoiceSuccess { get; set; }
    }
}
