/*
 * The outcome of sending one order: its id, a success flag and error text, all set by callers.
 */
namespace jalrero.PelvaRix.DbEntity
{
    public class SendItemStateEntity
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

        public string Errors
        {
            get;
            set;
        }

    }
}
