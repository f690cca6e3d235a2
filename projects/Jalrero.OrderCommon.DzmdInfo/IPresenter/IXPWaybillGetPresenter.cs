/*
 * Declares two XPWaybillPrint overloads over string-keyed order groups with a split flag and a
 * per-key isPrintDic map; only the second takes a Site string.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;

namespace Jalrero.OrderCommon.DzmdInfo.IPresenter
{
    public interface IXPWaybillGetPresenter : IPresenterBase
    {
        void XPWaybillPrint(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, bool isSplit, Dictionary<string, bool> isPrintDic);

        void XPWaybillPrint(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, bool isSplit, Dictionary<string, bool> isPrintDic, string Site);
    }
}
