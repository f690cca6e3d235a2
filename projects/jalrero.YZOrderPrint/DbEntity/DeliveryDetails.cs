/*
 * Plain holder of three public string fields, with no logic.
 */
namespace jalrero.YZOrderPrint.DbEntity
{
    public class DeliveryDetails
    {
        public string time;
        public string context;
        public string ftime;
    }
}
