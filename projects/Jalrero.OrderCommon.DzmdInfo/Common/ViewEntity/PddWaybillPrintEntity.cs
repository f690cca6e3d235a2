/*
 * Holds one group of orders for a background print pass, with the settings that travel with it:
 * the tool flag, system id, split flag, per-pick-list selections and shipping delivery details.
 */
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;

namespace Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity
{
    public partial class PddWaybillPrintEntity
    {
        public bool isCaiNiaoTool;
        public IList<Bill_orders> OrderList;
        public int SysId;

        /// <summary>
        /// 是否拆分打印
        /// </summary>
        public bool IsSplit;

        /// <summary>
        /// 是否拆分打印有选中拣货单
        /// </summary>
        public Dictionary<string, bool> isPrintDic;

        /// <summary>
        /// 未开通电子面单，关于本地的信息
        /// </summary>
        public PddWaybillDelivery pddDelivery;
    }
}
