/*
 * Shows the express reconciliation setting and search forms and forwards every data request from
 * them to an injected service. Each view property builds its form on first access and sets the
 * form's Present back to this presenter, so the form can reach the province list, fare rows,
 * insert, delete and fare calculation methods. The Start methods fill a form for a system id
 * before showing it, modally for settings and modeless for search. The Dispose methods unhook the
 * presenter, dispose the form and clear the field, so the next property access builds a fresh
 * form.
 */
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.SubPlatformModule.IPresenter;
using Jalrero.OrderCommon.SubPlatformModule.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Jalrero.OrderCommon.SubPlatformModule.Presenter
{
    public class ExpressReconciliationPresenter : IExpressReconciliationPresenter, IPresenterBase
    {
        #region 实现IPresenterBase接口

        /// <summary>
        /// 初始化界面
        /// </summary>
        private View.ExpressReconciliationSettingView _expressReconciliationSettingView;
        /// <summary>
        /// Only a null field triggers creation, so a new setting form appears only after
        /// DisposeSettingView has cleared the field; otherwise the same instance is reused.
        /// </summary>
        public View.ExpressReconciliationSettingView SettingView
        {
            get
            {
                if (_expressReconciliationSettingView == null)
                {
                    _expressReconciliationSettingView = new View.ExpressReconciliationSettingView();
                    _expressReconciliationSettingView.Present = this;
                }
                return _expressReconciliationSettingView;
            }
        }
        private View.ExpressReconciliationSearchView _expressReconciliationSearchView;
        public View.ExpressReconciliationSearchView SearchView
        {
            get
            {
                // The search form is also rebuilt when it is already disposed, as happens after
                // the user closes a form opened with Show; a disposed form cannot be shown again.
                if (_expressReconciliationSearchView == null || _expressReconciliationSearchView.IsDisposed)
                {
                    _expressReconciliationSearchView = new View.ExpressReconciliationSearchView();
                    _expressReconciliationSearchView.Present = this;
                }
                return _expressReconciliationSearchView;
            }
            // Lets a caller replace or clear the cached form directly, skipping the Present wiring
            // done by the getter.
            set { _expressReconciliationSearchView = value; }
        }

        /// <summary>
        /// 启动
        /// </summary>
        public DialogResult StartSettingView(int sysId)
        {
            this.SettingView.InitalView(sysId);
            // InitalView runs first so the form holds the data for sysId before it opens; the call
            // blocks until the dialog closes and returns its result.
            return this.SettingView.ShowDialog();
        }
        public void StartSearchView(int sysId)
        {
            this.SearchView.InitalView(sysId);
            // Show returns at once, so the search form stays open while the caller carries on.
            this.SearchView.Show();
        }

        /// <summary>
        /// 关闭时释放
        /// </summary>
        public void DisposeSettingView()
        {
            // The field must be set when this runs: after one call it is null, and a second call
            // before the form is rebuilt throws NullReferenceException.
            this._expressReconciliationSettingView.Present = null;
            this._expressReconciliationSettingView.Dispose();
            this._expressReconciliationSettingView = null;
        }

        public void DisposeSearchView()
        {
            this._expressReconciliationSearchView.Present = null;
            this._expressReconciliationSearchView.Dispose();
            this._expressReconciliationSearchView = null;
        }

        #endregion

        #region IExpressReconciliationPresenter 成员

        /// <summary>
        /// The province list comes from CommonHelper, not from the injected service.
        /// </summary>
        public IList<Renrafen.CommonUtil.Bean> GetProvince()
        {
            return CommonHelper.GetProvince();
        }

        #endregion

        #region 接口继承

        private IExpressReconciliationService _expressReconciliationService;
        /// <summary>
        /// The service is the only data source for the reconciliation methods below, and nothing
        /// here replaces it after construction.
        /// </summary>
        public ExpressReconciliationPresenter(IExpressReconciliationService expressReconciliationService)
        {
            this._expressReconciliationService = expressReconciliationService;
        }

        #region IExpressReconciliationPresenter 成员

        /// <summary>
        /// dicArea is passed by reference straight through, so anything the lower layers assign or
        /// fill in it reaches the caller.
        /// </summary>
        public IList<Bill_expressReconciliation> GetExpressReconciliationList(int sysId, string valuationMethod, ref Dictionary<string, Dictionary<string,string>> dicArea)
        {
            return this._expressReconciliationService.GetExpressReconciliationList(sysId, valuationMethod, ref dicArea);
        }

        public IList<Bill_expressReconciliation> GetExpressReconciliationList(int sysId, string valuationMethod)
        {
            return this._expressReconciliationService.GetExpressReconciliationList(sysId, valuationMethod);
        }

        public void InsertExpressReconciliation(int sysId, IList<Bill_expressReconciliation> expressReconciliationList)
        {
            this._expressReconciliationService.InsertExpressReconciliation(sysId, expressReconciliationList);
        }

        public void Delete(int sysId, string reconciliationId)
        {
            this._expressReconciliationService.Delete(sysId, reconciliationId);
        }

        /// <summary>
        /// Returns a count over the same date range and amortising flag as the paged calculation
        /// below, so a caller can work out how many pages there are.
        /// </summary>
        public int CalculateExpressReconciliationFareCount(int sysId, DateTime startTime, DateTime endTime, bool isAmortizedFare)
        {
            return this._expressReconciliationService.CalculateExpressReconciliationFareCount(sysId, startTime, endTime, isAmortizedFare);
        }

        public DataTable CalculateExpressReconciliationFare(int sysId, DateTime startTime, DateTime endTime, int pageNum, int pageSize, IList<Bill_expressReconciliation> expressReconciliationList, string settingMethodByArea, bool isAmortizedFare, bool isCalcAllOrder)
        {
            return this._expressReconciliationService.CalculateExpressReconciliationFare(sysId, startTime, endTime, pageNum, pageSize, expressReconciliationList, settingMethodByArea, isAmortizedFare, isCalcAllOrder);
        }

        public IList<Bill_orders> GetOrderByLogisticNo(int sysId,string logisticNo)
        {
            return this._expressReconciliationService.GetOrderByLogisticNo(sysId, logisticNo);
        }

        #endregion

        #endregion
    }
}
