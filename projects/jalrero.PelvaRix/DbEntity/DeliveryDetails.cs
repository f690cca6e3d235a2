/*
 * One step of a delivery trace, held in three public string fields, time, context and ftime, that
 * callers fill.
 */
namespace jalrero.PelvaRix.DbEntity
{
    /// <summary>
    /// 查询时返回的物流详情的单项
    /// </summary>
    public class DeliveryDetails 
    {
        public string time;
        public string context;
        public string ftime;

        // Constructor
        public DeliveryDetails()
        {
            
        }
    }

    

}
