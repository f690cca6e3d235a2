// BatchEditPrintInfoPresenter: the dialog 批量修改 → 打印信息 that OrderListPresenter opens (the chosen 待发货 orders get the express template's
// courier and their waybill numbers, and the template and printer become the print settings); no part of this tool holds it, written after
// the Douyin tool's (part 186) with the members this tool's list and dialog use; the e-waybill print goes through the order print presenter,
// started on the dialog's sender and template views.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IPresenter;
using jalrero.JdOrderPrint.IService;
using jalrero.JdOrderPrint.View;
using Renrafen.ToolBox.Common;

namespace jalrero.JdOrderPrint.Presenter
{
    public class BatchEditPrintInfoPresenter : IBatchEditPrintInfoPresenter
    {
        private readonly IBatchEditPrintInfoService _batchEditPrintInfoService;
        private IUserConfigService _userConfigservice;
        private IPrintSetService _printSetService;
        private BatchEditPrintInfoView _batchEditPrintInfoView;
        /// <summary>
        /// 快递模板
        /// </summary>
        private IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;
        /// <summary>
        /// 返回的订单
        /// </summary>
        private IList<Bill_order> _outOrders;
        /// <summary>
        /// 订单打印的公用的presenter（电子面单取号打印）
        /// </summary>
        private OrdersPrintPresenter _ordersPrintPresenter;

        public BatchEditPrintInfoPresenter(IBatchEditPrintInfoService batchEditPrintInfoService, IShipTmpAndLogisticNoPresenter shipTmpAndLogisticNoPresenter, IUserConfigService userConfigservice, IPrintSetService printSetService)
        {
            _batchEditPrintInfoService = batchEditPrintInfoService;
            _shipTmpAndLogisticNoPresenter = shipTmpAndLogisticNoPresenter;
            _userConfigservice = userConfigservice;
            _printSetService = printSetService;
        }

        /// <summary>
        /// 批量编辑物流发货单界面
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
        /// 显示批量编辑物流发货信息界面
        /// </summary>
        /// <param name="orderCode">需要编辑的订单编号列表</param>
        /// <param name="billOrders">保存了的订单</param>
        public DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders)
        {
            _outOrders = new List<Bill_order>();
            if (orderCode == null)
            {
                billOrders = null;
                return DialogResult.Cancel;
            }
            Dictionary<int, string> printDatas;
            var filterOrders = _batchEditPrintInfoService.GetBillOrders(orderCode, out printDatas) as List<Bill_order>;
            if (filterOrders == null || filterOrders.Count == 0)
            {
                View.ShowTips();
                billOrders = null;
                return DialogResult.Cancel;
            }
            if (CheckHasPrinted(filterOrders))
            {
                if (View.ShowChoose() == DialogResult.No)
                {
                    filterOrders.RemoveAll(p => p.Islogisticsprinted == 1);
                }
            }
            if (filterOrders.Count == 0)
            {
                View.ShowTips();
                billOrders = null;
                return DialogResult.Cancel;
            }
            View.Show(orderCode.Count - filterOrders.Count);
            List<int> shopIdList = new List<int>();
            filterOrders.ForEach(order => { if (!shopIdList.Contains(order.Shopid)) shopIdList.Add(order.Shopid); });
            // the print presenter's sender and template presenters serve the dialog, so that its e-waybill print reads the dialog's choices
            _ordersPrintPresenter = (OrdersPrintPresenter)ObjectGetter.GetPresenter<IOrdersPrintPresenter>();
            _shipTmpAndLogisticNoPresenter = _ordersPrintPresenter.ShipTmpAndLogisticNoPresenter;
            _ordersPrintPresenter._ChooseSalerPresenter.Start(View.ChooseSalerView1, shopIdList);
            _shipTmpAndLogisticNoPresenter.Start(View.ViewShip, true, false);
            View.BindView(filterOrders, printDatas);
            DialogResult result = View.ShowDialog();
            billOrders = _outOrders;
            return result;
        }

        /// <summary>
        /// 检查是否有已打印的单子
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

        /// <summary>
        ///  保存发货单位信息
        /// </summary>
        public void OnUpdateBill(IList<Bill_order> billOrders)
        {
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

        /// <summary>
        /// 检测打印机、模板与起始运单号
        /// </summary>
        public string Check()
        {
            return _shipTmpAndLogisticNoPresenter.Check();
        }

        /// <summary>
        /// 生成物流编号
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

        public void Dispose()
        {
            if (_batchEditPrintInfoView == null)
            {
                return;
            }
            _batchEditPrintInfoView.Presenter = null;
            _batchEditPrintInfoView.Dispose();
            _batchEditPrintInfoView = null;
        }

        /// <summary>
        /// 获得总打印份数
        /// </summary>
        public int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite)
        {
            return _shipTmpAndLogisticNoPresenter.GetTotalPrintCount(listOrder, isUnite);
        }

        /// <summary>
        /// 保存打印设置：所选打印机与快递模板
        /// </summary>
        public void SavePrintSet()
        {
            Bill_printSet printSet = _printSetService.GetPrintSet();
            if (printSet == null)
            {
                return;
            }
            printSet.Logisticsprinters = _shipTmpAndLogisticNoPresenter.Printer;
            printSet.Defaultlogisticsid = _shipTmpAndLogisticNoPresenter.ShipTemplate == null ? 0 : _shipTmpAndLogisticNoPresenter.ShipTemplate.Id;
            printSet.Modifytime = DateTime.Now;
            _printSetService.SavePrintSet(printSet);
        }

        /// <summary>
        /// 电子面单（网点账号）取号打印或预览
        /// </summary>
        public void LogisticsPrintedViewDzmd(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isView, bool isSingle)
        {
            _ordersPrintPresenter.LogisticsPrintedViewDzmd(kdName, _billOrderList, isUnite, isLogisticsAndDelivery, isView, isSingle);
        }

        /// <summary>
        /// 电子面单取号打印或预览
        /// </summary>
        public void LogisticsPrintedDzmd(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId)
        {
            _ordersPrintPresenter.LogisticsPrintedDzmd(_billOrderList, isUnite, isSF, isCaiNiaoPrint, isView, isSingle, isLogisticsAndDelivery, sysId);
        }

        /// <summary>
        /// 菜鸟打印组件是否已启动
        /// </summary>
        public bool CheckIsExit()
        {
            return _ordersPrintPresenter.CheckIsExit();
        }
    }
}
