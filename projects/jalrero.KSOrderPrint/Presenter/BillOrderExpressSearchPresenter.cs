/*
 * Shows a dialog for querying the logistics status of a list of orders and passes the search work
 * to the express-search service. Start fills the lazily created view, records the current time and
 * turns on the StartExpressCheck user-config flag, then shows the dialog modally.
 * SearchExpressMessage runs the service query under a progress bar. The progress-bar helper only
 * accepts a params object[] delegate, so the arguments are boxed and then unpacked in the private
 * overload, and the service's ref message travels back to the caller through the _message field.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.View;
using System.Windows.Forms;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.KSOrderPrint.Presenter
{
    public class BillOrderExpressSearchPresenter:IBillOrderExpressSearchPresenter
    {
        private BillOrderExpressSearchView _view = null;
        private readonly IBillOrderExpressSearchService _service = null;
        /// <summary>
        /// Carries the service's message from the progress-bar worker back to the public
        /// SearchExpressMessage; reset to empty before each search.
        /// </summary>
        private string _message = null;
        public BillOrderExpressSearchPresenter(IBillOrderExpressSearchService service)
        {
            _service = service;
        }
        public BillOrderExpressSearchView View
        {
            get
            {
                if (_view == null)
                {
                    _view = new BillOrderExpressSearchView();
                    _view.Presenter = this;
                }
                return _view;
            }
        }

        public void Start(IList<Bill_order> orderList)
        {
            View.InitView(orderList);
            // Runs before ShowDialog, so the timestamp and flag are written even if the user
            // closes the dialog without searching.
            SetExpessUpdateFunction();//使拼多多订单跟新启动
            View.ShowDialog();
        }

        public string GetLogisticsCompanyName(int logisticsCompanyId)
        {
            Sys_shipCompany shipCompany = ToolServer.BaseData.GetShipCompanyById(logisticsCompanyId);
            // An unknown id yields an empty name instead of null.
            return shipCompany != null ? shipCompany.Name : "";
        }

        public IList<ExpressMessageData> SearchExpressMessage(IList<Bill_order> orderList, int noExpressTime, int noReceiveTime, int noChangeTime, ref string message)
        {
            _message = string.Empty;
            // If the worker result is not an IList<ExpressMessageData>, the as cast hands null to
            // the caller.
            var list = ExcuteUseProgessBar.Excute("查询物流信息", SearchExpressMessage, orderList, noExpressTime, noReceiveTime, noChangeTime) as IList<ExpressMessageData>;
            message = _message;
            return list;
        }
        private object SearchExpressMessage(params object[] parms)
        {
            // Argument positions must match the Excute call: the orders first, then the three
            // thresholds, each converted back with DataConvert.ToInt.
            return _service.SearchExpressMessage(parms[0] as IList<Bill_order>, DataConvert.ToInt(parms[1]), DataConvert.ToInt(parms[2]), DataConvert.ToInt(parms[3]), ref _message);
        }
        /// <summary>
        /// 开启拼多多订单更新功能
        /// </summary>
        private void SetExpessUpdateFunction()
        {
            // The timestamp is rewritten on every Start, while StartExpressCheck is written only
            // when it does not already read as true.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PddExpressCheckFunction", "DataTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "PddExpressCheckFunction", "StartExpressCheck", "")))
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "PddExpressCheckFunction", "StartExpressCheck", "true");
            }
        }

        public void Stop()
        {
            // Forwards to the service; nothing on the presenter or the view is reset.
            _service.Stop();
        }

    }
}
