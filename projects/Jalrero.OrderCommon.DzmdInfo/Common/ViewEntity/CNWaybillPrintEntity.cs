/*
 * Groups the orders to print with CNWaybillDelivery settings, held both as a single value and in
 * an int-keyed dictionary, alongside split and print flags.
 */
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;

namespace Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity
{
    public class CNWaybillPrintEntity
    {
        public int SysId { get; set; }

        public bool isCaiNiaoTool { get; set; }

        public IList<Bill_orders> OrderList { get; set; }

        public bool IsSplit { get; set; }

        public Dictionary<string, bool> isPrintDic { get; set; }

        public CNWaybillDelivery cnDelivery { get; set; }

        public Dictionary<int, CNWaybillDelivery> dicDelivery { get; set; }
    }
}
