// DowmEntity: the paging state of one download (the CJDD tool's copy, part 102); no part holds this tool's.
using System;
using jalrero.PDDOrderPrint.DbEntity.ViewEntity;

namespace jalrero.PDDOrderPrint.Service
{
    /// <summary>
    /// Carries the message, time window and filter values for one download run.
    /// </summary>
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
