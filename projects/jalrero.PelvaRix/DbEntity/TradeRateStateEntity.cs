/*
 * The outcome of rating one order: its id, a success flag, the resulting rating state code and
 * error text.
 */
namespace jalrero.PelvaRix.DbEntity
{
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
