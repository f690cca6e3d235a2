/*
 * Presenter contract for a waybill flow with one batch print, one discard by cpCode and waybill
 * code that returns a string, and one refetch that returns a Bill_orders for a given order and
 * sysId.
 */
using DevExpress.XtraEditors;
using Jalrero.API;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DictData;
using Jalrero.OrderCommon.DzmdInfo.View;
using Renrafen.ExportApi.Lib.Lib.DeliveryApi;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Net.Sockets;

namespace Jalrero.OrderCommon.DzmdInfo.IPresenter
{
    /// <summary>
    /// 菜鸟TMS电子面单
    /// </summary>
    public interface ITmsWaybillCodeGetPresenter : IPresenterBase
    {
        void TMSPrint(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, bool isCaiNiaoTool, int sysId, bool isSplit,Dictionary<string, bool> isPrintDic);

        string tmsWaybillDiscard(string cpCode, string waybillCode);

        Bill_orders tmsNewWaybillGet(Bill_orders order, int sysId);

    }
}
