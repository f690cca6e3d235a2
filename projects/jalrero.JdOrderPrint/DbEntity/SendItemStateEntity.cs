/*
 * Carries one order's send result: its id, a success flag and error text.
 */
namespace jalrero.JdOrderPrint.DbEntity
{
    public class SendItemStateEntity
    {
        public int orderId { get; set; }
        public bool Success { get; set; }
        public string Errors { get; set; }
    }
}
