/*
 * Plain result holder that pairs an order id with a success flag, an appraise state and error
 * text.
 */
using System;

namespace jalrero.DDDDOrderPrint.DbEntity
{
    public class TradeRateStateEntity
    {
        public int orderId { get; set; }

        public Boolean Success { get; set; }

        public int AppraiseState { get; set; }

        public String Errors { get; set; }
    }
}
