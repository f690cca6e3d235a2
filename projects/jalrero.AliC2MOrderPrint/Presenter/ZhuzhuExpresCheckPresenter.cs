// ZhuzhuExpresCheckPresenter: no part of this tool holds it; written after the Kuaishou order tool's ZhuzhuExpresCheckPresenter (projects/jalrero.KSOrderPrint/Presenter/ZhuzhuExpresCheckPresenter.cs), in this tool's namespace.
using System.Collections.Generic;

using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.View;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.AliC2MOrderPrint.Presenter
{
    /// <summary>
    /// 查单包裹校验
    /// </summary>
    public class ZhuzhuExpresCheckPresenter : IZhuzhuExpresCheckPresenter, IPresenterBase
    {
        /// <summary>
        /// 更新界面
        /// </summary>
        private ZhuzhuExpresUpdateView _view;
        public ZhuzhuExpresUpdateView View
        {
            get
            {
                if (this._view == null)
                {
                    this._view = new ZhuzhuExpresUpdateView();
                    _view.Presenter = this;
                }
                return this._view;
            }
        }
        /// <summary>
        /// 查询界面
        /// </summary>
        private ZhuzhuExpresQureyView _qureyView;
        public ZhuzhuExpresQureyView QureyView
        {
            get
            {
                if (this._qureyView == null)
                {
                    this._qureyView = new jalrero.AliC2MOrderPrint.View.ZhuzhuExpresQureyView();
                    _qureyView.Presenter = this;
                }
                return this._qureyView;
            }
        }
        private IZhuzhuExpressCheckService _service;

        private jalrero.AliC2MOrderPrint.IPresenter.IOrderListPresenter _orderListPresenter;

        public jalrero.AliC2MOrderPrint.IPresenter.IOrderListPresenter OrderListPresenter
        {
            get
            {
                if (_orderListPresenter == null)
                {
                    _orderListPresenter = ObjectGetter.GetPresenter<jalrero.AliC2MOrderPrint.IPresenter.IOrderListPresenter>();
                }
                return _orderListPresenter;
            }
        }

        public ZhuzhuExpresCheckPresenter(
        IZhuzhuExpressCheckService service)
        {
            this._service = service;
        }

        public void Start(IList<Bill_order> orderList, string appid)
        {
            this.View.InitView(orderList, appid);
            this.View.InitcmbUserName(GetCmbUserName());
            this.View.ShowDialog();
        }

        public IList<Bill_order> Start(IList<Bill_order> orderList)
        {
            QureyView.InitcmbExpressUnusualState(this.GetCmbExpressState());
            QureyView.InitView(orderList, null, "全部");
            if (System.Windows.Forms.DialogResult.OK == QureyView.ShowDialog())
            {
                return QureyView.OrderList;
            }
            return null;
        }

        IList<Bean> GetCmbUserName()
        {
            IList<Sys_shop> shopList = ToolServer.ShopData.GetShopsBySys(new int[] { 26 });
            if (null != shopList && shopList.Count > 0)
            {
                IList<Bean> beanList = new List<Bean>();
                IList<string> sszgusernamelist = new List<string>();
                foreach (Sys_shop shop in shopList)
                {
                    if (null != shop)
                    {
                        if (!string.IsNullOrEmpty(shop.Sszgusername))
                        {
                            if (!sszgusernamelist.Contains(shop.Sszgusername) && shop.Sszgusername.IndexOf("默认用户") < 0)
                            {
                                sszgusernamelist.Add(shop.Sszgusername);
                            }
                        }
                        else if (!sszgusernamelist.Contains(shop.Username) && shop.Username.IndexOf("默认用户") < 0)
                        {
                            sszgusernamelist.Add(shop.Username);
                        }
                    }
                }
                string username = DataConvert.ToString(ToolServer.ConfigData.GetUserConfig("AppConfig", "RenrafenUser", "RenrafenUserName", ""));
                if (!string.IsNullOrEmpty(username) && !sszgusernamelist.Contains(username))
                {
                    sszgusernamelist.Add(username);
                }
                if (null != sszgusernamelist && sszgusernamelist.Count > 0)
                {
                    foreach (string user in sszgusernamelist)
                    {
                        Bean bean = new Bean();
                        bean.Name = user;
                        bean.Value = user;
                        if (!beanList.Contains(bean))
                        {
                            beanList.Add(bean);
                        }
                    }
                }
                return beanList;
            }
            return null;
        }

        IList<Bean> GetCmbExpressState()
        {
            List<Bean> beanList = new List<Bean>();
            Bean b1 = new Bean();
            b1.Name = "全部";
            b1.Value = "全部";
            beanList.Add(b1);

            Bean b2 = new Bean();
            b2.Name = "运输中";
            b2.Value = "运输中";
            beanList.Add(b2);

            Bean b3 = new Bean();
            b3.Name = "已签收";
            b3.Value = "已签收";
            beanList.Add(b3);

            Bean b4 = new Bean();
            b4.Name = "代收";
            b4.Value = "代收";
            beanList.Add(b4);

            Bean b5 = new Bean();
            b5.Name = "待查询";
            b5.Value = "待查询";
            beanList.Add(b5);

            Bean b6 = new Bean();
            b6.Name = "异常件";
            b6.Value = "异常件";
            beanList.Add(b6);

            Bean b7 = new Bean();
            b7.Name = "无物流";
            b7.Value = "无物流";
            beanList.Add(b7);

            Bean b8 = new Bean();
            b8.Name = "疑似无物流";
            b8.Value = "疑似无物流";
            beanList.Add(b8);

            return beanList;
        }

        public bool UpdateLogisticsNos(IList<string> LogisticsNos, string companyVale, string renrafenUserName, string zffs, string appid, ref string message)
        {
            return this._service.UpdateLogisticsNos(LogisticsNos, companyVale, renrafenUserName, zffs, appid, ref message);
        }

        public string GetLogisticsCompanyName(int companyId)
        {
            Sys_shipCompany company = ToolServer.BaseData.GetShipCompanyById(companyId);
            if (company != null)
            {
                return company.Name;
            }
            return "";
        }

        public IList<ZhuzhuExpressMessageData> GetZhuzhuExpressData(Dictionary<string, IList<string>> dicOrder)
        {
            return _service.GetZhuzhuExpressData(dicOrder);
        }

        public IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList)
        {
            return OrderListPresenter.GetAfterSaleOrders(orderList);
        }
    }
}
