/*
 * Pairs orders for printing with a single TMSDelivery; unlike the CN and Pdd print entities it has
 * no int-keyed delivery dictionary.
 */
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;

namespace Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity
{
    public class TMSPrintEntity
    {
        public int SysId { get; set; }

        public bool isCaiNiaoTool { get; set; }

        public IList<Bill_orders> OrderList { get; set; }

        public bool IsSplit { get; set; }

        public Dictionary<string, bool> isPrintDic { get; set; }

        public TMSDelivery tmsDelivery { get; set; }
    }
}
