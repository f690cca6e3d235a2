/*
 * Runs a modal dialog for editing shipping-label print data on a batch of orders. Start loads the
 * orders through the batch-edit service and, after asking the user, may drop orders already
 * printed. It then passes the distinct shop ids to the seller-choosing presenter, starts the
 * shipping-template panel inside the view and shows the form modally. While the form is open it
 * calls back here to save orders, check and generate logistics numbers, print and read or write
 * user settings, and most of these calls go to the shipping-template, print or order-list
 * presenters. OnUpdateBill records the saved orders so that Start can hand them back after the
 * dialog closes.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.AmazonOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.AmazonOrderPrint.View;
using Renrafen.ToolBox.DbEntity;
using System.Drawing;
using Renrafen.ToolBox.Tool;
using System.Drawing.Imaging;
using jalrero.AmazonOrderPrint.Common;
using System.Collections;
using System;
using Jalrero.OrderCommon.Common;

using jalrero.AmazonOrderPrint.IService;

namespace jalrero.AmazonOrderPrint.Presenter
{
    public class BatchEditPrintInfoPresenter : IBatchEditPrintInfoPresenter, IPresenterBase
    {
        #region 字段

        private readonly IBatchEditPrintInfoService _batchEditPrintInfoService;
        private IUserConfigService _userConfigservice;

        private BatchEditPrintInfoView _batchEditPrintInfoView;
        private IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;
        private IOrdersPrintPresenter _ordersPrintPresenter;
        private IOrderListPresenter _orderListPresenter;
        private IChooseSalerPresenter _chooseSalerPresenter;
        private IPrintSetService _printSetService;


        /// <summary>
        /// Orders that Start hands back. Start resets this to an empty list on each call and
        /// OnUpdateBill replaces it, so a dialog closed without saving returns an empty list rather
        /// than null.
        /// </summary>
        private IList<Bill_order> _outOrders;

        #endregion

        #region 属性
        /// <summary>
        /// Resolved through ObjectGetter on first access and cached afterwards; the next two
        /// properties follow the same pattern.
        /// </summary>
        public IOrdersPrintPresenter ordersPrintPresenter
        {
            get
            {
                if (_ordersPrintPresenter == null)
                {
                    _ordersPrintPresenter = ObjectGetter.GetPresenter<IOrdersPrintPresenter>();
                }
                return _ordersPrintPresenter;
            }
        }
        public IOrderListPresenter orderListPresenter
        {
            get
            {
                if (_orderListPresenter == null)
                {
                    _orderListPresenter = ObjectGetter.GetPresenter<IOrderListPresenter>();
                }
                return _orderListPresenter;
            }
        }
        public IChooseSalerPresenter chooseSalerPresenter
        {
            get
            {
                if (_chooseSalerPresenter == null)
                {
                    _chooseSalerPresenter = ObjectGetter.GetPresenter<IChooseSalerPresenter>();
                }
                return _chooseSalerPresenter;
            }
        }
        /// <summary>
        /// 批量修改面单信息窗体
        /// </summary>
        private BatchEditPrintInfoView View
        {
            get
            {
                // The view is built on first use and given this presenter, so the form's events
                // can call back into it.
                if (_batchEditPrintInfoView == null)
                {
                    _batchEditPrintInfoView = new BatchEditPrintInfoView();
                    _batchEditPrintInfoView.Presenter = this;
                }
                return _batchEditPrintInfoView;
            }
        }

        #endregion

        #region 构造
        public BatchEditPrintInfoPresenter(IBatchEditPrintInfoService batchEditPrintInfoService,
                                           IShipTmpAndLogisticNoPresenter shipTmpAndLogisticNoPresenter,
                                           IUserConfigService userConfigservice,
                                            IPrintSetService printSetService)
        {
            _batchEditPrintInfoService = batchEditPrintInfoService;
            _shipTmpAndLogisticNoPresenter = shipTmpAndLogisticNoPresenter;
            _userConfigservice = userConfigservice;
            _printSetService = printSetService;
        }

        #endregion

        #region 实现 IBatchEditPrintInfoPresenter接口
        /// <summary>
        /// 打开窗体
        /// </summary>
        public DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders)
        {
            // Reset at each call so orders saved in an earlier dialog session are not returned
            // again.
            _outOrders = new List<Bill_order>();
            Dictionary<int, string> dicShop = null;
            int unprint = 0;
            // A null code list cancels at once without showing the tip that an empty result gets.
            if (orderCode == null)
            {
                billOrders = null;
                return DialogResult.Cancel;
            }

            // Cast to List so that RemoveAll can be used below; a result that is not a
            // List<Bill_order> becomes null and takes the same cancel path as an empty one.
            List<Bill_order> initListOrder = _batchEditPrintInfoService.GetBillOrders(orderCode, out dicShop) as List<Bill_order>;
            if (initListOrder == null || initListOrder.Count == 0)
            {
                View.ShowTips();
                billOrders = null;
                return DialogResult.Cancel;
            }
            DialogResult dialogResult = DialogResult.No;
            // The user is asked only when at least one order has Islogisticsprinted == 1.
            // Answering No removes those orders; any other answer keeps them in the batch.
            if (CheckHasPrinted(initListOrder))
            {
                dialogResult = View.ShowChoose();
                if (dialogResult == DialogResult.No)
                {
                    initListOrder.RemoveAll(p => p.Islogisticsprinted == 1);
                }
            }
            // Dropping printed orders can leave nothing to edit, so this repeats the
            // tip-and-cancel path.
            if (initListOrder.Count == 0)
            {
                View.ShowTips();
                billOrders = null;
                return DialogResult.Cancel;
            }
            // Counts requested codes that will not be shown. For example, 10 codes where the
            // service returns 8 and the user drops 3 printed orders gives 10 − 5 = 5.
            unprint = orderCode.Count - initListOrder.Count;
            View.Show(unprint);//显示可以打印的数量和不可打印的数量
            // Collects each shop id once in first-seen order, so orders from shops 3, 5 and 3 give
            // [3, 5].
            IList<int> shopId = new List<int>();
            for (int i = 0; i < initListOrder.Count; i++)
            {
                if (!shopId.Contains(initListOrder[i].Shopid))
                {
                    shopId.Add(initListOrder[i].Shopid);
                }
            }
            // Both child presenters are started on panels inside this view before the orders are
            // bound and the dialog is shown.
            chooseSalerPresenter.Start(View.ChooseSalerView1, shopId);
            _shipTmpAndLogisticNoPresenter.Start(View.ViewShip, true, false);
            View.BindView(initListOrder, dicShop);
            dialogResult = View.ShowDialog();
            // Holds whatever OnUpdateBill last stored while the dialog was open.
            billOrders = _outOrders;
            return dialogResult;
        }

        /// <summary>
        /// Returns true at the first order marked as printed, and false for an empty list.
        /// </summary>
        private bool CheckHasPrinted(IList<Bill_order> billOrdersList)
        {
            foreach (var billOrder in billOrdersList)
            {
                if (billOrder.Islogisticsprinted == 1)
                {
                    return true;
                }
            }
            return false;
        }

        public void OnUpdateBill(IList<Bill_order> billOrders)
        {
            // Stored before the service update so Start returns this list once the dialog closes.
            _outOrders = billOrders;
            _batchEditPrintInfoService.UpdateBill(billOrders);
        }


        /// <summary>
        /// 根据ID获取店铺信息
        /// </summary>
        public Sys_shop GetSysShop(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        /// <summary>
        /// 根据系统ID获取系统名称图片
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public Image GetSysImg(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }

        /// <summary>
        /// 校验物流单号及物流单号有效性
        /// </summary>
        /// <returns></returns>
        public string Check()
        {
            return _shipTmpAndLogisticNoPresenter.Check();
        }

        public Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, out string errors)
        {
            // Always passes false as the shipping presenter's third argument; the other arguments
            // pass through unchanged.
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
            // The Presenter link is cleared before the form is disposed so the form no longer
            // points back at this presenter.
            _batchEditPrintInfoView.Presenter = null;
            _batchEditPrintInfoView.Dispose();
            _batchEditPrintInfoView = null;

        }

        #endregion

        public int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite)
        {
            return _shipTmpAndLogisticNoPresenter.GetTotalPrintCount(listOrder, isUnite);
        }
        public void SavePrintSet()
        {
            Bill_printSet printSet = _printSetService.GetPrintSet();
            // When no print set is stored, nothing is saved.
            if (printSet == null)
            {
                return;
            }
            printSet.Logisticsprinters = _shipTmpAndLogisticNoPresenter.Printer;
            // Saves the printer and template currently chosen in the shipping panel, with template
            // id 0 when none is selected.
            printSet.Defaultlogisticsid = _shipTmpAndLogisticNoPresenter.ShipTemplate == null ? 0 : _shipTmpAndLogisticNoPresenter.ShipTemplate.Id;
            printSet.Modifytime = DateTime.Now;
            _printSetService.SavePrintSet(printSet);
        }
        public void LogisticsPrintedViewDzmd(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isView, bool isSingle)
        {
            // The print presenter is given this batch before printing; LogisticsPrintedDzmd below
            // does the same.
            ordersPrintPresenter.StartBatchEditView(_billOrderList);
            ordersPrintPresenter.LogisticsPrintedViewDzmd(kdName, _billOrderList, isUnite, isLogisticsAndDelivery, isView, isSingle);
        }

        public void LogisticsPrintedDzmd(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId)
        {
            ordersPrintPresenter.StartBatchEditView(_billOrderList);
            ordersPrintPresenter.LogisticsPrintedDzmd(_billOrderList, isUnite, isSF, isCaiNiaoPrint, isView, isSingle, isLogisticsAndDelivery, sysId);
        }

        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            // Loads orders by their code strings through the order-list presenter, which is
            // resolved on first use.
            return orderListPresenter.GetOrderListByOrderCodes(orderCodes);
        }

        public bool CheckIsExit()
        {
            return ordersPrintPresenter.CheckIsExit();
        }
    }
}
