/*
 * Presenter contract for another waybill flow. Two LogisticsPrintKdn overloads handle a batch of
 * orders grouped under string keys, GetNewDzmdCodeByKdn gets a new waybill for one order, and
 * KdWaybillCancel returns a bool and gives a failure reason through a ref string.
 */
using DevExpress.XtraEditors;
using Jalrero.API;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DictData;
using Jalrero.OrderCommon.Common.Enum;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.DzmdInfo.View;
using Newtonsoft.Json;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DataReader;
using Renrafen.ToolBox.DbEntity;
using RenrafenDataUtil.TaobaoCourierService.LogisticsOrder.Enum;
using System.Collections.Generic;

namespace Jalrero.OrderCommon.DzmdInfo.IPresenter
{
    public interface IKdnWaybillCodeGetPresenter : IPresenterBase
    {
        /// <summary>
        /// isUnite, isLogisticsAndDelivery and isView are extra switches beyond the isSplit and
        /// isPrintDic options shared by the other batch print contracts.
        /// </summary>
        void LogisticsPrintKdn(bool isUnite, bool isLogisticsAndDelivery, Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, int sysId, bool isView, bool isSplit, Dictionary<string, bool> isPrintDic);
        /// <summary>
        /// Matches the previous overload except for the extra int splitNums at the end.
        /// </summary>
        void LogisticsPrintKdn(bool isUnite, bool isLogisticsAndDelivery, Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, int sysId, bool isView, bool isSplit, Dictionary<string, bool> isPrintDic, int splitNums);
        /// <summary>
        /// 快宝电子面单重新获取运单
        /// </summary>
        /// <param name="order"></param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        Bill_orders GetNewDzmdCodeByKdn(Bill_orders order, int sysId);
        /// <summary>
        /// 取消运单号
        /// </summary>
        /// <param name="bill_order"></param>
        /// <param name="sysId"></param>
        /// <param name="errorMsg">取消失败原因</param>
        /// <returns></returns>
        bool KdWaybillCancel(Bill_orders bill_order, int sysId, ref string errorMsg);
    }
}
