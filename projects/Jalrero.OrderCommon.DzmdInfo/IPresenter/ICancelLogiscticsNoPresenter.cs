/*
 * Presenter contract for issued logistics numbers. Start takes a sysId and one
 * Bill_LogisticsNoCounts row, lookups find orders by order code or by logistics number, and other
 * members cancel, reprint or view one order again.
 */
using DevExpress.XtraEditors;
using Jalrero.API;
using Jalrero.OrderCommon.Common.BLL;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DictData;
using Jalrero.OrderCommon.DzmdInfo.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DataReader;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;


namespace Jalrero.OrderCommon.DzmdInfo.IPresenter
{
    public interface ICancelLogiscticsNoPresenter : IPresenterBase
    {
        void Start(int sysId, Bill_LogisticsNoCounts count);
        void CancelLogiscticsNo(Bill_orders order, string logisticsNo, int sysId);
        Bill_orders GetOrder(string orderCode, int sysId);
        /// <summary>
        /// Returns a list, so a single logistics number can match more than one order.
        /// </summary>
        IList<Bill_orders> GetOrdersByNo(string logisticsNo, int sysId);
        void RepeatPrint(Bill_orders order, int sysId);
        void RepeatView(Bill_orders order, int sysId);
        Bill_SplitEncryptedDatas GetSplitEncryptedData(string logiscticsNo);
    }
}
