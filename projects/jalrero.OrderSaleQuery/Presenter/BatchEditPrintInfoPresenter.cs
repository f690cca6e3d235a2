/*
 * Runs a batch dialog for editing and printing the logistics details of sale orders. Either Start
 * overload loads orders through the service and asks whether orders already printed should be
 * kept. It then shows how many requested codes were left out, starts the shared sender and
 * template choosers, binds the view and opens it as a modal dialog. Whatever the view saves
 * through OnUpdateBill comes back as the out list. The remaining members forward to the template
 * presenter, the shared order-print presenter, or the user-config and print-set services.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.Tool;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.IService;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.View;
using jalrero.OrderSaleQuery.Common;
using jalrero.OrderSaleQuery.Common.LogiCloud;
using Jalrero.OrderCommon.Common.LogisCenter.Common;
using Jalrero.OrderCommon.Common.LogisCenter.IDal;
using Jalrero.OrderCommon.Common.LogisCenter.BLL;
using System.Drawing;
using System.Web;
using Jalrero.OrderCommon.DeliveryTmp;

namespace jalrero.OrderSaleQuery.Presenter
{
    public class BatchEditPrintInfoPresenter : IBatchEditPrintInfoPresenter, Renrafen.ToolBox.Common.IPresenterBase
    {
        private readonly IBatchEditPrintInfoService _batchEditPrintInfoService;

        private IUserConfigService _userConfigservice;
        private BatchEditPrintInfoView _batchEditPrintInfoView;
        /// <summary>
        /// Holds the injected presenter until StartChoosers swaps in the one owned by the shared
        /// order-print presenter, so Check, AutoCreateLogisticNo, GetTotalPrintCount and
        /// SavePrintSet use different instances before and after a Start call.
        /// </summary>
        private IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;
        private IPrintSetService _printSetService;
        /// <summary>
        /// Reset to an empty list by each Start and replaced by OnUpdateBill; if the dialog closes
        /// without a save, the caller receives an empty list, not null.
        /// </summary>
        private IList<Bill_order> _outOrders;

        public BatchEditPrintInfoPresenter(IBatchEditPrintInfoService batchEditPrintInfoService, IShipTmpAndLogisticNoPresenter shipTmpAndLogisticNoPresenter,
            IUserConfigService userConfigservice, IPrintSetService printSetService)
        {
            _batchEditPrintInfoService = batchEditPrintInfoService;
            _shipTmpAndLogisticNoPresenter = shipTmpAndLogisticNoPresenter;
            _userConfigservice = userConfigservice;
            _printSetService = printSetService;
        }

        /// <summary>
        /// Creates the view lazily and links it back to this presenter so its events reach
        /// OnUpdateBill and the print methods; after Dispose the next access builds a fresh view.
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
        /// 批理设置物流信息开始
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders)
        {
            _outOrders = new List<Bill_order>();
            Dictionary<int, string> element_ids;
            int noNeedPrintNum = 0;
            List<Bill_order> orders = new List<Bill_order>();
            // A null input returns Cancel without creating or showing the view.
            if (orderCode == null)
            {
                billOrders = null;
                return DialogResult.Cancel;
            }
            else
            {
                // The service result is cast with as, so a non-List implementation becomes null
                // and takes the same empty path as zero orders.
                orders = _batchEditPrintInfoService.GetBillOrders(orderCode, out element_ids) as List<Bill_order>;
                if (orders == null || orders.Count == 0)
                {
                    View.ShowTips();
                    billOrders = null;
                    return DialogResult.Cancel;
                }
                else
                {
                    // The prompt appears only if at least one order has the printed flag set to 1;
                    // a No answer drops those orders, while any other answer keeps them all.
                    if (CheckHasPrinted(orders))
                    {
                        DialogResult dr = View.ShowChoose();
                        if (dr == DialogResult.No)
                        {
                            orders.RemoveAll(p => p.Islogisticsprinted == 1);
                        }
                    }
                    // Reached again after filtering, because removing printed orders can empty the
                    // list.
                    if (orders.Count == 0)
                    {
                        View.ShowTips();
                        billOrders = null;
                        return DialogResult.Cancel;
                    }
                    else
                    {
                        // Counts requested codes that did not end up in the dialog, whether the
                        // service returned no order for them or they were removed as printed; 10
                        // codes leaving 7 orders shows 3.
                        noNeedPrintNum = orderCode.Count - orders.Count;
                        View.Show(noNeedPrintNum);
                        // StartChoosers must run before any electronic waybill method is called,
                        // since it assigns _ordersPrintPresenter, which those methods dereference.
                        StartChoosers(orders);
                        View.BindView(orders, element_ids);
                    }
                    // Blocks until the dialog closes; the returned list is whatever OnUpdateBill
                    // last stored.
                    DialogResult dr2 = View.ShowDialog();
                    billOrders = _outOrders;
                    return dr2;
                }
            }
        }

        /// <summary>
        /// 已拆单 多主订单集合 批量编辑快递单
        /// </summary>
        /// <param name="orderCodeDic"></param>
        /// <param name="billOrders"></param>
        /// <returns></returns>
        public DialogResult Start(Dictionary<int, List<int>> orderCodeDic, out IList<Bill_order> billOrders)
        {
            // Same flow as the list overload, but the orders are fetched group by group for each
            // main order key and merged before filtering.
            _outOrders = new List<Bill_order>();
            Dictionary<int, string> element_ids = new Dictionary<int,string>();
            int noNeedPrintNum = 0;
            int mainOrderNum = 0;
            List<Bill_order> orders = new List<Bill_order>();
            if (orderCodeDic == null)
            {
                billOrders = null;
                return DialogResult.Cancel;
            }
            else
            {
                Dictionary<int, string> element_ids_tmp;
                List<Bill_order> orders_tmp;
                foreach (int key in orderCodeDic.Keys)
                {
                    // Sums the code counts across all groups, so keys {1:[5,6], 2:[7]} give 3; if
                    // 2 orders survive, 1 is reported as not needing print.
                    mainOrderNum += orderCodeDic[key].Count;
                    orders_tmp = _batchEditPrintInfoService.GetBillOrders(key, orderCodeDic[key], out element_ids_tmp) as List<Bill_order>;
                    foreach (int key_tmp in element_ids_tmp.Keys)
                    {
                        // Dictionary.Add throws ArgumentException if two groups return the same
                        // element key.
                        element_ids.Add(key_tmp, element_ids_tmp[key_tmp]);
                    }
                    foreach (Bill_order order_tmp in orders_tmp)
                    {
                        orders.Add(order_tmp);
                    }
                }
                // The list is created above and never null here, so only the empty case applies.
                if (orders == null || orders.Count == 0)
                {
                    View.ShowTips();
                    billOrders = null;
                    return DialogResult.Cancel;
                }
                else
                {
                    if (CheckHasPrinted(orders))
                    {
                        DialogResult dr = View.ShowChoose();
                        if (dr == DialogResult.No)
                        {
                            orders.RemoveAll(p => p.Islogisticsprinted == 1);
                        }
                    }
                    if (orders.Count == 0)
                    {
                        View.ShowTips();
                        billOrders = null;
                        return DialogResult.Cancel;
                    }
                    else
                    {
                        noNeedPrintNum = mainOrderNum - orders.Count;
                        View.Show(noNeedPrintNum);
                        StartChoosers(orders);
                        View.BindView(orders, element_ids);
                    }
                    DialogResult dr2 = View.ShowDialog();
                    billOrders = _outOrders;
                    return dr2;
                }
            }
        }

        /// <summary>
        /// Returns on the first order whose printed flag equals 1; an empty list gives false.
        /// </summary>
        private Boolean CheckHasPrinted(IList<Bill_order> billOrdersList)
        {
            foreach (Bill_order order in billOrdersList)
            {
                if (order.Islogisticsprinted == 1)
                {
                    return true;
                }
            }
            return false;
        }

        public void OnUpdateBill(IList<Bill_order> billOrders)
        {
            // The list is stored before persisting, so it is already set as the out result even if
            // UpdateBill fails.
            _outOrders = billOrders;
            _batchEditPrintInfoService.UpdateBill(billOrders);
        }

        public Renrafen.ToolBox.DbEntity.Sys_shop GetSysShop(int shopId)
        {
            return Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopId);
        }

        public Image GetSysImg(int sysId)
        {
            return Renrafen.ToolBox.Tool.ToolServer.GetSysImg(sysId);
        }

        public string Check()
        {
            return _shipTmpAndLogisticNoPresenter.Check();
        }

        public Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, out string errors)
        {
            // Always passes false for the third flag of the underlying presenter, which is not
            // exposed to the view.
            return _shipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(listOrder, isUnite, false, out errors);
        }

        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            return _userConfigservice.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        public void SaveUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            _userConfigservice.SetUserConfig(sectionGroup, section, configKey, configValue);
        }

        public void Dispose()
        {
            // Safe to call repeatedly or before the view ever existed.
            if (_batchEditPrintInfoView == null)
            {
                return;
            }
            // Clears the back-reference before disposing the view so that it no longer points at
            // this presenter.
            _batchEditPrintInfoView.Presenter = null;
            _batchEditPrintInfoView.Dispose();
            _batchEditPrintInfoView = null;
        }

        /// <summary>
        /// 获取总共打印份数
        /// </summary>
        /// <param name="listOrder"></param>
        /// <param name="isUnite"></param>
        /// <returns></returns>
        public int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite)
        {
            return _shipTmpAndLogisticNoPresenter.GetTotalPrintCount(listOrder, isUnite);
        }

        /// <summary>
        /// 保存打印设置
        /// </summary>
        public void SavePrintSet()
        {
            // With no stored print set, nothing is saved.
            Bill_printSet printSet= _printSetService.GetPrintSet();
            if (printSet == null)
            {
                return;
            }
            //保存打印机设置值
            printSet.Logisticsprinters = _shipTmpAndLogisticNoPresenter.Printer;

            //保存物流模板
            printSet.Defaultlogisticsid = _shipTmpAndLogisticNoPresenter.ShipTemplate == null ? 0 : _shipTmpAndLogisticNoPresenter.ShipTemplate.Id;
            printSet.Modifytime = DateTime.Now;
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
            // The cast to the concrete class throws InvalidCastException if the registered
            // IOrdersPrintPresenter is a different implementation; the concrete type is needed for
            // its ShipTmpAndLogisticNoPresenter and _ChooseSalerPresenter members.
            _ordersPrintPresenter = (OrdersPrintPresenter)Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<IOrdersPrintPresenter>();
            _shipTmpAndLogisticNoPresenter = _ordersPrintPresenter.ShipTmpAndLogisticNoPresenter;
            // Collects distinct shop ids in first-seen order, so orders from shops 3, 5, 3 give
            // [3, 5] for the sender chooser.
            List<int> shopIds = new List<int>();
            foreach (Bill_order order in orders)
            {
                if (!shopIds.Contains(order.Shopid))
                {
                    shopIds.Add(order.Shopid);
                }
            }
            _ordersPrintPresenter._ChooseSalerPresenter.Start(View.ChooseSalerView1, shopIds);
            // Binds the template presenter to the view's shipping panel with fixed flags, one true
            // and two false.
            _shipTmpAndLogisticNoPresenter.Start(View.ViewShip, true, false, false);
        }

        /// <summary>
        /// 电子面单（网点账号）取号打印或预览
        /// </summary>
        public void LogisticsPrintedViewDzmd(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isView, bool isSingle)
        {
            // Forwards to the shared order-print presenter with 0 as the trailing argument; this
            // requires a prior Start that reached StartChoosers, otherwise _ordersPrintPresenter
            // is null.
            _ordersPrintPresenter.LogisticsPrintedViewDzmd(kdName, _billOrderList, isUnite, isLogisticsAndDelivery, isView, isSingle, 0);
        }

        /// <summary>
        /// 电子面单取号打印或预览
        /// </summary>
        public void LogisticsPrintedDzmd(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId)
        {
            // Passes every argument through unchanged, including sysId, and likewise depends on
            // StartChoosers having run.
            _ordersPrintPresenter.LogisticsPrintedDzmd(_billOrderList, isUnite, isSF, isCaiNiaoPrint, isView, isSingle, isLogisticsAndDelivery, sysId);
        }

        /// <summary>
        /// 菜鸟打印组件是否已启动
        /// </summary>
        public bool CheckIsExit()
        {
            // Returns the shared presenter's answer on whether the CaiNiao print component has
            // started, which again needs _ordersPrintPresenter to be set.
            return _ordersPrintPresenter.CheckIsExit();
        }
    }
}
