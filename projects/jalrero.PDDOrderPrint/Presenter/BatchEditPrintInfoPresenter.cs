/*
 * Runs the batch dialog for editing shipping and printing details of selected orders and for
 * printing their electronic waybills. Start loads the orders and may drop already-printed ones if
 * the user chooses. It collects their distinct shops, starts the embedded sender-selection and
 * waybill-template sub-presenters inside the form, binds the data and shows the form modally.
 * While the dialog is open, the form calls back into this presenter to save orders, create
 * tracking numbers, print and store settings. Orders saved through OnUpdateBill are what Start
 * hands back to its caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Tool;
using jalrero.PDDOrderPrint.Common;

namespace jalrero.PDDOrderPrint.Presenter
{
    public class BatchEditPrintInfoPresenter : IBatchEditPrintInfoPresenter
    {
        /// <summary>
        /// Loads the selected orders with their seller notes and saves the edited orders.
        /// </summary>
        private readonly IBatchEditPrintInfoService _batchEditPrintInfoService;
        private IUserConfigService _userConfigservice;
        private BatchEditPrintInfoView _batchEditPrintInfoView;
        //获取或创建运单号
        private IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;
        /// <summary>
        /// Created on demand by its property; used for the printing calls.
        /// </summary>
        private IOrdersPrintPresenter _ordersPrintPresenter;

        //对订单的操作
        private IOrderListPresenter _orderListPresenter;

        private IChooseSalerPresenter _chooseSalerPresenter;

        private IPrintSetService _printSetService;

        /// <summary>
        /// Orders last saved through OnUpdateBill; reset to an empty list at each Start, so callers
        /// get an empty list rather than null when nothing was saved.
        /// </summary>
        private IList<Bill_order> _outOrders;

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

        /// <summary>
        /// Obtained from ObjectGetter on first use and then cached, as are the two properties that
        /// follow.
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
        /// Returns Cancel with null orders when nothing is selected or nothing is left to edit.
        /// Otherwise it returns the dialog result together with the orders saved during the dialog.
        /// </summary>
        public DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders)
        {
            _outOrders = new List<Bill_order>();
            if (orderCode == null)
            {
                billOrders = null;
                return DialogResult.Cancel;
            }
            int cheatOrderCount = 0;

            Dictionary<int, string> orderCodeSellerNote;
            // The result is cast with `as`, so a result that is not a List<Bill_order> is treated
            // the same as no orders.
            List<Bill_order> billOrdersList = _batchEditPrintInfoService.GetBillOrders(orderCode, out orderCodeSellerNote) as List<Bill_order>;
            if (billOrdersList == null || billOrdersList.Count == 0)
            {
                View.ShowTips();
                billOrders = null;
                return DialogResult.Cancel;
            }

            // The user is asked only when at least one order already has its waybill printed;
            // answering No removes every printed order.
            if (CheckHasPrinted(billOrdersList))
            {
                if (View.ShowChoose() == DialogResult.No)
                    billOrdersList.RemoveAll(p => p.Islogisticsprinted == 1);
            }

            if (billOrdersList.Count == 0)
            {
                View.ShowTips();
                billOrders = null;
                return DialogResult.Cancel;
            }
            // Counts requested codes that did not reach the form. For example, 10 codes with 3
            // printed orders removed leaves 7 loaded orders, so 3 is shown.
            cheatOrderCount = orderCode.Count - billOrdersList.Count;

            View.Show(cheatOrderCount);


            //顺序不能变
            IList<int> shops = new List<int>();
            // Collects distinct shop ids in first-seen order; Contains makes this quadratic in the
            // number of orders.
            for (int i = 0; i < billOrdersList.Count; i++)
            {
                if (!shops.Contains(billOrdersList[i].Shopid))
                    shops.Add(billOrdersList[i].Shopid);
            }
            chooseSalerPresenter.Start(View.ChooseSalerView1, shops);
            //运单号打印机
            _shipTmpAndLogisticNoPresenter.Start(View.ViewShip, true, false, false);
            View.BindView(billOrdersList, orderCodeSellerNote);

            // Blocks until the form closes; OnUpdateBill may replace _outOrders in the meantime.
            DialogResult dialogResult = View.ShowDialog();

            billOrders = _outOrders;
            return dialogResult;
        }

        /// <summary>
        /// Returns true at the first order whose Islogisticsprinted equals 1; an empty list gives
        /// false.
        /// </summary>
        private bool CheckHasPrinted(IList<Bill_order> billOrdersList)
        {
            foreach (Bill_order order in billOrdersList)
            {
                if (order.Islogisticsprinted == 1)
                    return true;
            }
            return false;
        }

        //发货信息
        public void OnUpdateBill(IList<Bill_order> billOrders)
        {
            // The saved list is kept so that Start can return it after the dialog closes.
            _outOrders = billOrders;
            _batchEditPrintInfoService.UpdateBill(billOrders);
        }


        public Sys_shop GetSysShop(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        public Image GetSysImg(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }

        public string Check()
        {
            return _shipTmpAndLogisticNoPresenter.Check();
        }

        /// <summary>
        /// Always passes false for the third argument of the sub-presenter; the errors come back
        /// through the out parameter.
        /// </summary>
        public Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, out string errors)
        {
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

        #region IPresenterBase 成员

        /// <summary>
        /// Uses the field directly rather than the View getter, then clears it so the next Start
        /// builds a new form.
        /// </summary>
        public void Dispose()
        {
            _batchEditPrintInfoView.Presenter = null;
            _batchEditPrintInfoView.Dispose();
            _batchEditPrintInfoView = null;
        }

        #endregion


        public int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite)
        {
            return _shipTmpAndLogisticNoPresenter.GetTotalPrintCount(listOrder, isUnite);
        }

        /// <summary>
        /// Does nothing when no print settings exist. Otherwise it stores the chosen logistics
        /// printer and template id, using 0 when no template is selected, plus the modification
        /// time.
        /// </summary>
        public void SavePrintSet()
        {
            Bill_printSet printSet = _printSetService.GetPrintSet();
            if (printSet == null)
                return;

            printSet.Logisticsprinters = _shipTmpAndLogisticNoPresenter.Printer;
            printSet.Defaultlogisticsid = _shipTmpAndLogisticNoPresenter.ShipTemplate == null ? 0 : _shipTmpAndLogisticNoPresenter.ShipTemplate.Id;
            printSet.Modifytime = DateTime.Now;
            _printSetService.SavePrintSet(printSet);
        }

        /// <summary>
        /// 快递单打印
        /// </summary>
        /// <param name="kdName"></param>
        /// <param name="_billOrderList"></param>
        /// <param name="isUnite"></param>
        /// <param name="isLogisticsAndDelivery"></param>
        /// <param name="isView"></param>
        public void LogisticsPrintedViewDzmd(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isView, bool isSingle)
        {
            // The batch edit view is started with the same orders before printing, and the same
            // order is kept in the method below.
            ordersPrintPresenter.StartBatchEditView(_billOrderList);
            ordersPrintPresenter.LogisticsPrintedViewDzmd(kdName, _billOrderList, isUnite, isLogisticsAndDelivery, isView, isSingle);
        }

        /// <summary>
        /// 快递单打印电子面单
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <param name="isUnite"></param>
        /// <param name="isSF"></param>
        /// <param name="isLogisticsAndDelivery"></param>
        /// <param name="isView"></param>
        /// <param name="sysId"></param>
        public void LogisticsPrintedDzmd(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId)
        {
            ordersPrintPresenter.StartBatchEditView(_billOrderList);
            ordersPrintPresenter.LogisticsPrintedDzmd(_billOrderList, isUnite, isSF, isCaiNiaoPrint, isView, isSingle, isLogisticsAndDelivery, sysId);
        }

        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return orderListPresenter.GetOrderListByOrderCodes(orderCodes);
        }

        /// <summary>
        /// 验证语言工具运行状态
        /// </summary>
        /// <returns></returns>
        public bool CheckIsExit()
        {

            // The stored config value, or an empty string when it is unset, is handed to the print
            // presenter, which decides the tool's state.
            string value = ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "");
            return ordersPrintPresenter.CheckIsExit(value);
        }
    }
}
