/*
 * Loads the orders for a list of order codes, lets the user drop the ones already printed, and
 * shows a modal dialog that hosts a shipper chooser and a ship-template chooser. Start builds the
 * view through the lazy View property, starts both choosers from the shared OrdersPrintPresenter,
 * and returns whatever OnUpdateBill last stored. StartChoosers replaces the ship-template
 * presenter supplied to the constructor. After Start has run, Check, AutoCreateLogisticNo,
 * GetTotalPrintCount and SavePrintSet all act on the shared one. The preview and print calls at
 * the end need Start first, because the OrdersPrintPresenter field is set only there.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.View;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderSaleCount.Presenter
{
    public class BatchEditPrintInfoPresenter : IBatchEditPrintInfoPresenter
    {
        private readonly IBatchEditPrintInfoService _batchEditPrintInfoService;
        private IUserConfigService _userConfigservice;
        private BatchEditPrintInfoView _batchEditPrintInfoView;
        private IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;
        private IPrintSetService _printSetService;

        /// <summary>
        /// Orders handed back by Start. Every Start resets this to an empty list, and only
        /// OnUpdateBill replaces it, so a dialog closed without saving hands back an empty list
        /// rather than null.
        /// </summary>
        private IList<Bill_order> _outOrders;

        public BatchEditPrintInfoPresenter(IBatchEditPrintInfoService batchEditPrintInfoService,
            IShipTmpAndLogisticNoPresenter shipTmpAndLogisticNoPresenter,
            IUserConfigService userConfigservice,IPrintSetService printSetService)
        {
            _batchEditPrintInfoService = batchEditPrintInfoService;
            _shipTmpAndLogisticNoPresenter = shipTmpAndLogisticNoPresenter;
            _userConfigservice = userConfigservice;
            _printSetService = printSetService;
        }

        /// <summary>
        /// Creates the view on first use and sets its Presenter back-reference. Dispose sets the
        /// field to null again, so the next access builds a fresh view.
        /// </summary>
        private BatchEditPrintInfoView View
        {
            get
            {
                if (_batchEditPrintInfoView == null)
                {
                    _batchEditPrintInfoView = new BatchEditPrintInfoView();
                    _batchEditPrintInfoView.Presenter = this;
                }
                return _batchEditPrintInfoView;
            }
        }
        /// <summary>
        /// 获取所有订单
        /// </summary>
        /// <param name="orderCode">订单编号</param>
        /// <param name="billOrders">返回的订单</param>
        /// <returns></returns>
        public DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders)
        {
            _outOrders = new List<Bill_order>();
            int notFoundOrderType = 0;

            if (orderCode == null)
            {
                billOrders = null;
                return DialogResult.Cancel;
            }
            Dictionary<int, string> badOrderCodes;
            // The result is cast with as, so a service result that is not a List counts as no
            // orders, the same as an empty one. badOrderCodes goes to the view unchanged.
            List<Bill_order> orders = _batchEditPrintInfoService.GetBillOrders(orderCode, out badOrderCodes) as List<Bill_order>;
            if (orders == null || orders.Count == 0)
            {
                View.ShowTips();
                billOrders = null;
                return DialogResult.Cancel;
            }
            DialogResult dr;
            // The keep-or-drop question is asked only when at least one order is already printed.
            // Any answer other than No keeps every order.
            if (CheckHasPrinted(orders))
            {
                dr = View.ShowChoose();
                //删去已打印面单的单子
                if (dr == DialogResult.No)
                {
                    orders.RemoveAll(p => p.Islogisticsprinted == (int)OrderISLogisticsPrintedEnum.YES);
                }
            }
            // Checked a second time because dropping the printed orders can leave nothing to show.
            if (orders.Count == 0)
            {
                View.ShowTips();
                billOrders = null;
                return DialogResult.Cancel;
            }
            // Counts both the codes the service did not return and the orders the user dropped.
            // Example: 10 codes, 8 found, 3 of those printed and dropped, so 5 orders are shown
            // and 10 - 5 = 5 goes to the view.
            notFoundOrderType = orderCode.Count - orders.Count;
            View.Show(notFoundOrderType);
            // Must run after the view exists and before ShowDialog, because it starts the choosers
            // inside the view's ChooseSalerView1 and ViewShip controls.
            StartChoosers(orders);
            View.BindView(orders, badOrderCodes);
            // Whatever the dialog result, the caller receives _outOrders, which holds orders only
            // if OnUpdateBill ran while the dialog was open.
            DialogResult result = View.ShowDialog();

            //确定更改或不更改都处理订单
            billOrders = _outOrders;
            return result;
        }
        /// <summary>
        /// 是否包含已经打印过的订单
        /// </summary>
        /// <param name="billOrdersList"></param>
        /// <returns></returns>
        private bool CheckHasPrinted(IList<Bill_order> billOrdersList)
        {
            // Returns true at the first printed order. An empty list returns false.
            foreach (Bill_order billOrder in billOrdersList)
            {
                if (billOrder.Islogisticsprinted == (int) OrderISLogisticsPrintedEnum.YES)
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// 更新订单
        /// </summary>
        /// <param name="billOrders"></param>
        public void OnUpdateBill(IList<Bill_order> billOrders)
        {
            // Records the edited orders as Start's output before the service persists them.
            _outOrders = billOrders;
            _batchEditPrintInfoService.UpdateBill(billOrders);
        }

        /// <summary>
        /// 获取店铺信息
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Sys_shop GetSysShop(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        /// <summary>
        /// 获取渠道图片
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public Image GetSysImg(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }

        /// <summary>
        /// 检查用户信息
        /// </summary>
        /// <returns></returns>
        public string Check()
        {
            return _shipTmpAndLogisticNoPresenter.Check();
        }

        /// <summary>
        /// 生成物流单号
        /// </summary>
        /// <param name="listOrder"></param>
        /// <param name="isUnite"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        public Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite,out string errors)
        {
            // Forwards with false fixed as the third argument. Once Start has run, the presenter
            // used here is the one set by StartChoosers.
            return _shipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(listOrder, isUnite,false,out errors);
        }
        /// <summary>
        /// 获取用户参数
        /// </summary>
        /// <param name="sectionGroup"></param>
        /// <param name="section"></param>
        /// <param name="configKey"></param>
        /// <param name="defaultConfigValue"></param>
        /// <returns></returns>
        public string GetUserConfig(string sectionGroup, string section, string configKey,
                                    string defaultConfigValue)
        {
            return _userConfigservice.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }
        /// <summary>
        /// 设置或增加用户参数
        /// </summary>
        /// <param name="sectionGroup"></param>
        /// <param name="section"></param>
        /// <param name="configKey"></param>
        /// <param name="configValue"></param>
        public void SaveUserConfig(string sectionGroup, string section, string configKey,
                                   string configValue)
        {
            _userConfigservice.SetUserConfig(sectionGroup, section, configKey, configValue);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            // Does nothing when no view was ever created. The back-reference is cleared before
            // disposing so the view no longer points at this presenter.
            if (_batchEditPrintInfoView == null)
            {
                return;
            }
            _batchEditPrintInfoView.Presenter = null;
            _batchEditPrintInfoView.Dispose();
            _batchEditPrintInfoView = null;
        }

        /// <summary>
        /// 获取总打印次数
        /// </summary>
        /// <param name="listOrder">订单列表</param>
        /// <param name="isUnite">是否第一联，第二联优先</param>
        /// <returns></returns>
        public int GetTotalPrintCount(IList<Bill_order> listOrder,bool isUnite)
        {
            return _shipTmpAndLogisticNoPresenter.GetTotalPrintCount(listOrder, isUnite);
        }

        /// <summary>
        /// 保存订单打印参数
        /// </summary>
        public void SavePrintSet()
        {
            Bill_printSet printSet = _printSetService.GetPrintSet();
            // When no stored print set exists, nothing is saved.
            if (printSet == null)
            {
                return;
            }
            printSet.Logisticsprinters = _shipTmpAndLogisticNoPresenter.Printer;
            // When no template is selected, id 0 is stored.
            printSet.Defaultlogisticsid = _shipTmpAndLogisticNoPresenter.ShipTemplate == null ? 0 : _shipTmpAndLogisticNoPresenter.ShipTemplate.Id;
            printSet.Modifytime = System.DateTime.Now;
            _printSetService.SavePrintSet(printSet);
        }

        /// <summary>
        /// 订单打印的公用的presenter（电子面单取号打印）
        /// </summary>
        private OrdersPrintPresenter _ordersPrintPresenter;

        /// <summary>
        /// 发货人与快递模板：用订单打印presenter的，它的电子面单取号打印读对话框的选择
        /// </summary>
        private void StartChoosers(IList<Bill_order> orders)
        {
            // The shared OrdersPrintPresenter and its ship-template presenter replace the ones
            // supplied to the constructor, so later calls read the printer and template chosen in
            // this dialog.
            _ordersPrintPresenter = (OrdersPrintPresenter)Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<IOrdersPrintPresenter>();
            _shipTmpAndLogisticNoPresenter = _ordersPrintPresenter.ShipTmpAndLogisticNoPresenter;
            List<int> shopIds = new List<int>();
            // Collects distinct shop ids in first-seen order for the shipper chooser. Example:
            // orders from shops 3, 5, 3 give [3, 5].
            foreach (Bill_order order in orders)
            {
                if (!shopIds.Contains(order.Shopid))
                {
                    shopIds.Add(order.Shopid);
                }
            }
            _ordersPrintPresenter._ChooseSalerPresenter.Start(View.ChooseSalerView1, shopIds);
            _shipTmpAndLogisticNoPresenter.Start(View.ViewShip, true, false, false);
        }

        /// <summary>
        /// 电子面单取号预览
        /// </summary>
        public void LogisticsPrintedViewDzmd(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery)
        {
            // Depends on _ordersPrintPresenter, which StartChoosers sets. The print method below
            // has the same dependency.
            _ordersPrintPresenter.LogisticsPrintedViewDzmd(kdName, _billOrderList, isUnite, isLogisticsAndDelivery);
        }

        /// <summary>
        /// 电子面单取号打印
        /// </summary>
        public void LogisticsPrintedDzmd(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery)
        {
            _ordersPrintPresenter.LogisticsPrintedDzmd(kdName, _billOrderList, isUnite, isLogisticsAndDelivery);
        }
    }
}
