/*
 * Holds the inputs for one download pass: a download message, a time window, state and flag
 * filters, and an order condition.
 */
using System;
using jalrero.DDDDOrderPrint.DbEntity.ViewEntity;

namespace jalrero.DDDDOrderPrint.Service
{
    public class DowmEntity
    {
        public DownloadMessage Message;
        public DateTime startTime;
        public DateTime endTime;
        public int state;
        public int orderFlag;
        public int orderRefund;
        public OrderConditionEntity OrderCondition;
    }
}
