/*
 * Declares a presenter that handles string-keyed order groups under kdName, sysId and flags such
 * as isUnite, isView and isSplit, and returns a Bill_orders for one order.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;

namespace Jalrero.OrderCommon.DzmdInfo.IPresenter
{
    public interface IWdWaybillCodeGetPresenter : IPresenterBase
    {
        void LogisticsPrintedViewDzmd(string kdName, bool isUnite, bool isLogisticsAndDelivery, Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, int sysId, bool isView, bool isSplit);

        Bill_orders GetNewDzmdCodeByWD(string kdName, Bill_orders order, int sysId);
    }

}
