/*
 * Shows a dialog for checking the logistics status of a list of orders, running the lookup through
 * a constructor-supplied service under a progress bar. Start binds the orders, writes the current
 * time to user config and switches the express check setting on, then shows the dialog.
 * SearchExpressMessage packs the orders and three thresholds into a params array for a private
 * overload run by the progress helper. The service's message comes back through the _message field
 * into the caller's ref argument.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.View;

namespace jalrero.MTOrderPrint.Presenter
{
    public class BillOrderExpressSearchPresenter : IBillOrderExpressSearchPresenter
    {
        #region fields

        private BillOrderExpressSearchView _view;

        private IBillOrderExpressSearchService _service; 

        /// <summary>
        /// Receives the service's message during a search; the public SearchExpressMessage resets
        /// it at the start of each call.
        /// </summary>
        string _message;

        #endregion fields

        #region ctor

        public BillOrderExpressSearchPresenter(IBillOrderExpressSearchService service)
        {
            _service = service;
        }

        #endregion ctor

        #region properties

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


        #endregion properties

        #region methord

        public void Start(IList<Bill_order> orderList)
        {
             this.View.InitView(orderList);
            SetExpessUpdateFunction();
            View.ShowDialog();
        }

        public string GetLogisticsCompanyName(int logisticsCompanyId)
        {
            // Returns an empty string when no company matches the id.
            Sys_shipCompany shipCompany = ToolServer.BaseData.GetShipCompanyById(logisticsCompanyId);
            if (shipCompany != null)
            {
                return shipCompany.Name;
            }
            return "";
        }

        public IList<ExpressMessageData> SearchExpressMessage(IList<Bill_order> orderList, int noExpressTime, int noReceiveTime,
            int noChangeTime, ref string message)
        {
            _message = string.Empty;
            IList<ExpressMessageData> expressmessageDatas = new List<ExpressMessageData>();
            // A result that is not an IList<ExpressMessageData> becomes null through the as cast,
            // replacing the empty list created above.
            expressmessageDatas = ExcuteUseProgessBar.Excute("查询物流信息", SearchExpressMessage, orderList, noExpressTime, noReceiveTime, noChangeTime) as
                IList<ExpressMessageData>;
            message = _message;
            return expressmessageDatas;
        }

        private object SearchExpressMessage(params object[] parms)
        {
            // Argument positions must match the public overload: the orders, then the three
            // thresholds, each converted with DataConvert.ToInt.
            return _service.SearchExpressMessage(parms[0] as IList<Bill_order>, DataConvert.ToInt(parms[1]), DataConvert.ToInt(parms[2]), DataConvert.ToInt(parms[3]), ref _message);
        }


        /// <summary>
        /// The timestamp is written on every Start. StartExpressCheck is written only when the
        /// stored value does not convert to true.
        /// </summary>
        private void SetExpessUpdateFunction()
        {
            //先将保存时间为当前时间
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PddExpressCheckFunction", "DataTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            //保存拉取是否开启物流查询
            bool isStartExpressCheck = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "PddExpressCheckFunction","StartExpressCheck", ""));
            if (!isStartExpressCheck)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "PddExpressCheckFunction", "StartExpressCheck", "true");
            }
            
        }

        public void Stop()
        {
            _service.Stop();
        }



        #endregion methord

    }
}
