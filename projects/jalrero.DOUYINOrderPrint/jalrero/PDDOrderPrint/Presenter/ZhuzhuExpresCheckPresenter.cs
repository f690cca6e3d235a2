/*
 * Presents two dialogs over a set of orders: one for updating waybill numbers and the express
 * company, and one for querying logistics details filtered by state. Each dialog is created lazily
 * with this presenter attached and is reused on later calls. The update dialog is filled with
 * account names gathered from shops and the user config. The query dialog gets a fixed state list
 * and returns its order list only when closed with OK. Updates, logistics data and after-sale
 * filtering are forwarded to the injected service or to the lazily resolved order list presenter.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Channel;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.View;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.DbEntity;
using Renrafen.ToolBox.Extra;
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.PDDOrderPrint.DbEntity;
using System.Windows.Forms;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.PDDOrderPrint.Presenter
{
    /// <summary>
    /// 拼多多订单物流单-更新运单编号&物流公司的界面的展示层
    /// </summary>
    public class ZhuzhuExpresCheckPresenter : IZhuzhuExpresCheckPresenter
    {
        private ZhuzhuExpresUpdateView _view;
        /// <summary>
        /// Both views are cached after they are first created, so a second Start reuses the same
        /// dialog instance and relies on InitView to refill it.
        /// </summary>
        public ZhuzhuExpresUpdateView View
        {
            get
            {
                if (_view == null)
                {
                    _view = new ZhuzhuExpresUpdateView();
                    _view.Presenter = this;
                }

                return _view;
            }
        }
        private ZhuzhuExpresQureyView _qureyView;
        public ZhuzhuExpresQureyView QureyView
        {
            get
            {
                if (_qureyView == null)
                {
                    _qureyView = new ZhuzhuExpresQureyView();
                    _qureyView.Presenter = this;
                }

                return _qureyView;
            }
        }
        private IZhuzhuExpressCheckService _service;
        /// <summary>
        /// Resolved through ObjectGetter on first access and used only by GetAfterSaleOrders.
        /// </summary>
        private IOrderListPresenter _orderListPresenter;
        public IOrderListPresenter OrderListPresenter
        {
            get
            {
                if (_orderListPresenter == null)
                {
                    _orderListPresenter = ObjectGetter.GetPresenter<IOrderListPresenter>();
                }
                return this._orderListPresenter;
            }
        }
        public ZhuzhuExpresCheckPresenter(IZhuzhuExpressCheckService service)
        {
            _service = service;
        }
        /// <summary>
        /// 打开 更新物流单据物流单号和物流的界面
        /// </summary>
        /// <param name="orderList"></param>
        /// <param name="appid">用户账户</param>
        public void Start(IList<Bill_order> orderList, string appid)
        {
            // The orders are set before the account list, and both before ShowDialog; the dialog's
            // result is not checked.
            View.InitView(orderList, appid);
            View.InitcmbUserName(GetCmbUserName());
            View.ShowDialog();
        }
        /// <summary>
        /// 打开 查询物流相关详细信息的界面
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        public IList<Bill_order> Start(IList<Bill_order> orderList)
        {
            QureyView.InitcmbExpressUnusualState(this.GetCmbExpressState());
            // Starts with null as the second argument and the "全部" filter, which is the first
            // entry in the state list just loaded.
            QureyView.InitView(orderList, null, "全部");
            // Any result other than OK, such as closing the window, returns null instead of the
            // view's list.
            if (QureyView.ShowDialog() == DialogResult.OK)
            {
                return QureyView.OrderList;
            }
            return null;
        }
        /// <summary>
        /// 快递助手用户账号
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetCmbUserName()
        {
            // Shops are looked up by a fixed system id. A null or empty result makes the method
            // return null rather than an empty list, even when a configured account name exists.
            var sys_shops = ToolServer.ShopData.GetShopsBySys(new int[] { 26 });
            if (sys_shops != null && sys_shops.Count > 0)
            {
                IList<Bean> _beanList = new List<Bean>();
                IList<string> users = new List<string>();
                // Each shop gives one name: Sszgusername when it is set, otherwise Username, and
                // names containing "默认用户" are skipped. Example: for shops with Sszgusername "a",
                // an empty one with Username "b", and another "a", users becomes [a, b].
                foreach (Sys_shop shop in sys_shops)
                {
                    if (shop != null)
                    {
                        if (!string.IsNullOrEmpty(shop.Sszgusername))
                        {
                            if (!users.Contains(shop.Sszgusername))
                            {
                                //店铺账户是否为名称为 默认用户
                                if (shop.Sszgusername.IndexOf("默认用户") >= 0)
                                {
                                    continue;
                                }

                                users.Add(shop.Sszgusername);
                            }
                        }
                        else
                        {
                            // The default-user check sits in the same condition as the duplicate
                            // check here, with the same effect as in the branch above.
                            if (!users.Contains(shop.Username) && shop.Username.IndexOf("默认用户") < 0)
                            {
                                users.Add(shop.Username);
                            }
                        }
                    }
                }

                // 加载 往来账户的账户
                string shopName = DataConvert.ToString(ToolServer.ConfigData.GetUserConfig("AppConfig", "RenrafenUser", "RenrafenUserName", ""));
                // The account name saved in user config is added last, and only if it is non-empty
                // and not already among the shop names.
                if (!string.IsNullOrEmpty(shopName) && !users.Contains(shopName))
                {
                    users.Add(shopName);
                }
                if (users != null && users.Count > 0)
                {
                    foreach (string userName in users)
                    {
                        Bean _bean = new Bean();
                        _bean.Name = userName;
                        _bean.Value = userName;
                        // users already has no duplicates, so each name becomes one Bean with the
                        // same Name and Value.
                        if (!_beanList.Contains(_bean))
                        {
                            _beanList.Add(_bean);
                        }
                    }
                }
                // 返回list 值
                return _beanList;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 快递助手的订单状态
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetCmbExpressState()
        {
            // Eight fixed entries, each with the same Name and Value; "全部" comes first and matches
            // the initial filter Start passes to the query view.
            List<Bean> _beanList = new List<Bean>();
            Bean _bean = new Bean();
            _bean.Name = "全部";
            _bean.Value = "全部";
            _beanList.Add(_bean);

            _bean = new Bean();
            _bean.Name = "运输中";
            _bean.Value = "运输中";
            _beanList.Add(_bean);

            _bean = new Bean();
            _bean.Name = "已签收";
            _bean.Value = "已签收";
            _beanList.Add(_bean);

            _bean = new Bean();
            _bean.Name = "代收";
            _bean.Value = "代收";
            _beanList.Add(_bean);

            _bean = new Bean();
            _bean.Name = "待查询";
            _bean.Value = "待查询";
            _beanList.Add(_bean);

            _bean = new Bean();
            _bean.Name = "异常件";
            _bean.Value = "异常件";
            _beanList.Add(_bean);

            _bean = new Bean();
            _bean.Name = "无物流";
            _bean.Value = "无物流";
            _beanList.Add(_bean);

            _bean = new Bean();
            _bean.Name = "疑似无物流";
            _bean.Value = "疑似无物流";
            _beanList.Add(_bean);

            return _beanList;
        }
        /// <summary>
        /// 更新订单的运单编号
        /// </summary>
        /// <param name="LogisticsNos">运单编号：物流单号</param>
        /// <param name="companyVale">快递公司 </param>
        /// <param name="renrafenUserName">快递助手用户账号</param>
        /// <param name="zffs">发货方式
        ///  zffs :1 猪猪发货  2快递助手发货</param>
        /// <returns></returns>
        public bool UpdateLogisticsNos(IList<string> LogisticsNos, string companyVale, string renrafenUserName, string zffs, string appid, ref string message)
        {
            // message is passed by ref so the service can return text along with the bool; zffs is
            // forwarded as given.
            return _service.UpdateLogisticsNos(LogisticsNos, companyVale, renrafenUserName, zffs, appid, ref message);
        }
        /// <summary>
        /// 根据物流公司的id获得物流公司名称logistics_ename
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        public string GetLogisticsCompanyName(int companyId)
        {
            // An unknown id gives an empty string rather than null.
            Sys_shipCompany sys_shipCompany = ToolServer.BaseData.GetShipCompanyById(companyId);
            if (sys_shipCompany != null)
            {
                return sys_shipCompany.Name;
            }
            return "";
        }
        /// <summary>
        /// 获得物流信息
        /// </summary>
        /// <param name="dicOrder"></param>
        /// <returns></returns>
        public IList<ZhuzhuExpressMessageData> GetZhuzhuExpressData(Dictionary<string, IList<string>> dicOrder)
        {
            // dicOrder is forwarded unchanged, and the service builds the result.
            return _service.GetZhuzhuExpressData(dicOrder);
        }
        /// <summary>
        /// 进行订单物流单查询时筛选售后订单
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        public IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList, out IList<Bill_order> calcalOrderList)
        {
            // calcalOrderList is filled by the order list presenter through its own out parameter.
            return OrderListPresenter.GetAfterSaleOrders(orderList, out calcalOrderList);
        }
    }
}
