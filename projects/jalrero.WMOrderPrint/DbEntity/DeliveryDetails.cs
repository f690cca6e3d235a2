/*
 * Holds one detail entry as three public strings: time, context and ftime.
 */
namespace jalrero.WMOrderPrint.DbEntity
{
	/*
     * 物流公司代替订单物流详情
	 */
	public class DeliveryDetails
	{
        public string time;
        public string context;
        public string ftime;
	}
}
