/*
 * Connects a ship-template dialog to its data service. Start loads the view for one template ID
 * and shows it modally, and the query methods pass their arguments straight to the injected
 * service and return its results unchanged. The view is created lazily on first access and is
 * given this presenter, so later calls reuse that same instance unless a caller assigns another.
 */
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.View;
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using System.Data;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    /// <summary>
    /// DzmdShipTemplatePresenter
    /// </summary>
    public class DzmdShipTemplatePresenter : IDzmdShipTemplatePresenter, IPresenterBase
    {

        #region --变量声明--
        private IDzmdShipTemplateService _service;
        private CanDzmdManage _View;
        #endregion

        #region --属性声明--

        #endregion

        #region --构造函数--

        public DzmdShipTemplatePresenter(IDzmdShipTemplateService service)
        {
            _service = service;
        }
        #endregion

        #region IPresenter Members

        public CanDzmdManage CanDzmdManageView
        {
            get
            {
                // Setting Presenter right after construction links the new view back to this
                // presenter, but a view assigned through the setter does not get Presenter set
                // here.
                if(_View == null)
                {
                    _View = new CanDzmdManage();
                    _View.Presenter = this;
                }
                return _View;
            }

            set
            {
                _View = value;
            }
        }
        public void Start(int templateId)
        {
            // InitialData has to run before ShowDialog, because ShowDialog blocks until the dialog
            // is closed.
            CanDzmdManageView.InitialData(templateId);
            CanDzmdManageView.ShowDialog();
        }
        #endregion

        #region --方法实现--
        public DataTable GetShowShipCompnay()
        {
            return _service.GetShowShipCompnay();
        }

        public IList<DzmdEntity> GetDzmdInfo(int templateID)
        {
            return _service.GetDzmdInfo(templateID);
        }
        public int GetCompanyID(int id)
        {
            return _service.GetCompanyID(id);
        }

        public Sys_shipTemplate GetShipIdByName(string name)
        {
            return _service.GetShipIdByName(name);
        }
        #endregion
    }
}
