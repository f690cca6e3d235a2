/*
 * Presents two dialogs for logistics checks on orders. The update dialog is opened by Start with
 * an appid, and the query dialog is opened by the one-argument Start, which returns its order list
 * only when the dialog closes with OK. Both views are created lazily, receive this presenter as a
 * back-reference, and are reused for every later call. The public methods pass work through to the
 * injected service, BaseData or the order-list presenter, which is resolved through ObjectGetter
 * on first use. Private helpers build the combo-box entries each dialog needs before it is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.MTOrderPrint.IPresenter;
using Renrafen.ToolBox.Common;
using jalrero.MTOrderPrint.View;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.MTOrderPrint.Presenter
{
    public class ZhuzhuExpresCheckPresenter : IZhuzhuExpresCheckPresenter
    {

        ZhuzhuExpresUpdateView _view;
        /// <summary>
        /// 获取物流状态信息界面
        /// </summary>
        public ZhuzhuExpresUpdateView View
        {
            get
            {
                if (_view == null)
                {
                    // The field is never cleared, so one update view instance serves every Start
                    // call.
                    _view = new ZhuzhuExpresUpdateView();
                    _view.Presenter = this;
                }
                return _view;
            }
        }

        ZhuzhuExpresQureyView _qureyView;
        /// <summary>
        /// 查找界面
        /// </summary>
        public ZhuzhuExpresQureyView QureyView
        {
            get
            {
                if (_qureyView == null)
                {
                    // Like the update view, created once and then reused, with this presenter
                    // attached for callbacks.
                    _qureyView = new ZhuzhuExpresQureyView();
                    _qureyView.Presenter = this;
                }
                return _qureyView;
            }
        }

        IZhuzhuExpressCheckService _service;

        IOrderListPresenter _orderListPresenter;
        public IOrderListPresenter OrderListPresenter
        {
            get
            {
                if (_orderListPresenter == null)
                {
                    // Looked up only when GetAfterSaleOrders first needs it.
                    _orderListPresenter = ObjectGetter.GetPresenter<IOrderListPresenter>();
                }
                return _orderListPresenter;
            }
        }
        public ZhuzhuExpresCheckPresenter(IZhuzhuExpressCheckService service)
        {
            _service = service;
        }

        public void Start(IList<Bill_order> orderList,string appid)
        {
            // Data and combo items are set before ShowDialog, which blocks until the user closes
            // the update dialog.
            View.InitView(orderList, appid);
            View.InitcmbUserName(GetCmbUserName());
            View.ShowDialog();
        }

        public IList<Bill_order> Start(IList<Bill_order> orderList)
        {
            QureyView.InitcmbExpressUnusualState(GetCmbExpressState());
            // Starts with no express message data and with the filter set to 全部, the first entry
            // built by GetCmbExpressState.
            QureyView.InitView(orderList, (IList<ZhuzhuExpressMessageData>)null, "全部");
            if (QureyView.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Any result other than OK gives null instead of a list.
                return QureyView.OrderList;
            }
            return null;
        }
        /// <summary>
        /// 查找订单界面异常状态
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetCmbExpressState()
        {
            // Eight entries whose Name and Value hold the same text, added in the order the combo
            // box lists them.
            IList<Bean> list = new List<Bean>();
            Bean bean = new Bean();
            bean.Name = "全部";
            bean.Value = "全部";
            list.Add(bean);

            Bean bean1 = new Bean();
            bean1.Name = "运输中";
            bean1.Value = "运输中";
            list.Add(bean1);

            Bean bean2 = new Bean();
            bean2.Name = "已签收";
            bean2.Value = "已签收";
            list.Add(bean2);

            Bean bean3 = new Bean();
            bean3.Name = "代收";
            bean3.Value = "代收";
            list.Add(bean3);

            Bean bean4 = new Bean();
            bean4.Name = "待查询";
            bean4.Value = "待查询";
            list.Add(bean4);

            Bean bean5 = new Bean();
            bean5.Name = "异常件";
            bean5.Value = "异常件";
            list.Add(bean5);

            Bean bean6 = new Bean();
            bean6.Name = "无物流";
            bean6.Value = "无物流";
            list.Add(bean6);

            Bean bean7 = new Bean();
            bean7.Name = "疑似无物流";
            bean7.Value = "疑似无物流";
            list.Add(bean7);

            return list;
        }
        /// <summary>
        /// 获取卖家手机号
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetCmbUserName()
        {
            // Returns null when no shops come back, but an empty list when shops exist and none
            // has an Sszgusername.
            IList<Sys_shop> list = ShopData.GetShopsBySys(new[] { 49 });
            if (list != null && list.Count > 0)
            {
                IList<Bean> listBean = new List<Bean>();
                IList<string> listShopName = new List<string>();
                foreach (Sys_shop shop in list)
                {
                    if (shop != null)
                    {
                        if (!string.IsNullOrEmpty(shop.Sszgusername))
                        {
                            // Duplicates are dropped here with ordinal string equality, so each
                            // non-empty Sszgusername is kept once in first-seen order.
                            if (!listShopName.Contains(shop.Sszgusername))
                            {
                                listShopName.Add(shop.Sszgusername);
                            }
                        }
                    }
                }
                if (listShopName != null && listShopName.Count > 0)
                {
                    foreach (string shopname in listShopName)
                    {
                        Bean bean = new Bean();
                        bean.Name = shopname;
                        bean.Value = shopname;
                        if (!listBean.Contains(bean))
                        {
                            listBean.Add(bean);
                        }
                    }
                }
                return listBean;
            }
            return null;
        }

        public bool UpdateLogisticsNos(IList<string> LogisticsNos, string companyVale, string renrafenUserName, string zffs ,string appid,ref string message)
        {
            // message is passed by ref so the service's text reaches the caller along with the
            // bool result.
            return _service.UpdateLogisticsNos(LogisticsNos, companyVale, renrafenUserName, zffs, appid, ref message);
        }

        public string GetLogisticsCompanyName(int companyId)
        {
            // An unknown companyId gives an empty string rather than null.
            Sys_shipCompany company = BaseData.GetShipCompanyById(companyId);
            if (company != null)
            {
                return company.Name;
            }
            return "";
        }

        public IList<ZhuzhuExpressMessageData> GetZhuzhuExpressData(Dictionary<string, IList<string>> dicOrder)
        {
            // dicOrder is forwarded unchanged, and the service's list is returned as is.
            return _service.GetZhuzhuExpressData(dicOrder);
        }

        public IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList)
        {
            // Delegates to the order-list presenter, which is resolved on first use by the
            // property above.
            return OrderListPresenter.GetAfterSaleOrders(orderList);
        }
    }
}
