/*
 * Presenter contract that opens and disposes the setting and search views and repeats the data
 * calls of the service and DAO interfaces with the same signatures, so a view can reach them
 * through the presenter.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using System.Data;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common.DbEntity;

namespace Jalrero.OrderCommon.SubPlatformModule.IPresenter
{
    public interface IExpressReconciliationPresenter : IPresenterBase 
    {
        /// <summary>
        /// Returns the setting view's dialog result, so the caller can tell how the dialog was
        /// closed.
        /// </summary>
        DialogResult StartSettingView(int sysId);
        void StartSearchView(int sysId);
        void DisposeSettingView();
        void DisposeSearchView();
        /// <summary>
        /// The settings view calls this in InitalView and keeps the result in _provinceList.
        /// </summary>
        IList<Bean> GetProvince(); //获得省份列表
        IList<Bill_expressReconciliation> GetExpressReconciliationList(int sysId, string valuationMethod, ref Dictionary<string, Dictionary<string, string>> dicArea);
        IList<Bill_expressReconciliation> GetExpressReconciliationList(int sysId, string valuationMethod);
        void InsertExpressReconciliation(int sysId, IList<Bill_expressReconciliation> expressReconciliationList);
        void Delete(int sysId, string reconciliationId);
        int CalculateExpressReconciliationFareCount(int sysId, DateTime startTime, DateTime endTime, bool isAmortizedFare);
        DataTable CalculateExpressReconciliationFare(int sysId, DateTime startTime, DateTime endTime, int pageNum, int pageSize, IList<Bill_expressReconciliation> expressReconciliationList, string settingMethodByArea, bool isAmortizedFare,bool isCalcAllOrder);
        /// <summary>
        /// Looks up orders by logistic number for one sysId, with the same parameters as the DAO
        /// and service members.
        /// </summary>
        IList<Bill_orders> GetOrderByLogisticNo(int sysId, string logisticNo);
    }
}
