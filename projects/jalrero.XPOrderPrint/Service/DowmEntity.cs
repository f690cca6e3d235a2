/*
 * Plain data holder of download parameters: message, time range, state, flag, refund and filter
 * conditions.
 */
using System;
using jalrero.XPOrderPrint.DbEntity.ViewEntity;

namespace jalrero.XPOrderPrint.Service
{
    public  class DowmEntity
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
