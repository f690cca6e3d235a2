/*
 * Keeps only the orders, the split flag and the string-keyed print flags, with no system id or
 * delivery settings.
 */
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;

namespace Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity
{
    public class XPWaybillPrintEntity
    {
        public IList<Bill_orders> OrderList { get; set; }

        public bool IsSplit { get; set; }

        public Dictionary<string, bool> isPrintDic { get; set; }
    }
}
