/*
 * Declares a presenter whose JdAlpha print call takes string-keyed order groups, a split flag and
 * a per-key isPrintDic map. Its single-order calls return a Bill_orders or, for both unbind calls,
 * a string.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;

namespace Jalrero.OrderCommon.DzmdInfo.IPresenter
{
    public interface IWjWaybillCodeGetPresenter : IPresenterBase
    {
        void JdAlphaPrint(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, bool isCaiNiaoTool, bool isSplit, Dictionary<string, bool> isPrintDic);
        Bill_orders JdAlphaNewWaybillGet(Bill_orders order);

        string JdAlphaWaybillUnbind(Bill_orders order);

        string JdWaybillUnbind(Bill_orders order);
    }
}
