/*
 * Carries the result of rating one order: its id, a success flag, an appraisal state code and
 * error text.
 */
namespace jalrero.SelveFenOrderPrint.DbEntity
{
    /// <summary>
    /// 订单评价结果实体
    /// </summary>
    public class TradeRateStateEntity
    {
        public int orderId
        {
            get;
            set;
        }

        public bool Success
        {
            get;
            set;
        }

        /// <summary>
        /// This is a raw integer, and nothing here maps it to a meaning. It defaults to 0.
        /// </summary>
        public int AppraiseState
        {
            get;
            set;
        }

        public string Errors
        {
            get;
            set;
        }
    }
}
