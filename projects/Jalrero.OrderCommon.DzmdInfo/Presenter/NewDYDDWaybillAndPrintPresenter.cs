// NewDYDDWaybillAndPrintPresenter: the e-waybill fetch-and-print of the DYDD (抖店) orders that the LogisticsTmp module's
// LogisticsSplitSinglePrintPresenter (DYDDSplitPrint) and the DYDD tool call; nowhere in the first commit. Only the members
// the split presenter calls (constructor, DYDDWaybillPrint): the run goes through this module's Douyin cloud-print
// presenter (NewMELLEDORWaybillCodeGetPresenter.MELLEDORWaybillPrint), which takes the same arguments.
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity.Enum;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public class NewDYDDWaybillAndPrintPresenter
    {
        public void DYDDWaybillPrint(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, int sysId, DZMDEnum dzmdEnum, PrintToolEnum printTool, Sys_shipTemplate currentShipTemplate, string printerName, int leftOffSet, int topOffSet, bool isOnlyGet, bool isPrint, bool isSplit, bool isGetNew, Dictionary<string, Dictionary<int, Dictionary<string, int>>> orderItemSplitDic)
        {
            new NewMELLEDORWaybillCodeGetPresenter().MELLEDORWaybillPrint(dicPrintNoAndOrderList, sysId, dzmdEnum, printTool, currentShipTemplate, printerName, leftOffSet, topOffSet, isOnlyGet, isPrint, isSplit, isGetNew, orderItemSplitDic);
        }
    }
}
