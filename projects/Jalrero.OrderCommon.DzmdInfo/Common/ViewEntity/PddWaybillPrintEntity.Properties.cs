/*
 * This part of the partial class only declares properties. It has the same shape as
 * CNWaybillPrintEntity but holds PddWaybillDelivery settings, singly and in an int-keyed
 * dictionary, with the orders and flags.
 */
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;

namespace Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity
{
    public partial class PddWaybillPrintEntity
    {
        public int SysId { get; set; }

        public bool isCaiNiaoTool { get; set; }

        public IList<Bill_orders> OrderList { get; set; }

        public bool IsSplit { get; set; }

        public Dictionary<string, bool> isPrintDic { get; set; }

        public PddWaybillDelivery pddDelivery { get; set; }

        public Dictionary<int, PddWaybillDelivery> dicDelivery { get; set; }
    }
}
