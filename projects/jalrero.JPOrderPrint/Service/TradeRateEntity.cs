/*
 * Holds a set of orders together with a rating level and rating text, as plain settable
 * properties.
 */
using System.Collections.Generic;
using jalrero.JPOrderPrint.DbEntity;

namespace jalrero.JPOrderPrint.Service
{
    public class TradeRateEntity
    {
        public IList<Bill_order> listOrder { get; set; }

        public AppraiseLevelEnum level { get; set; }

        public string content { get; set; }
    }
}
