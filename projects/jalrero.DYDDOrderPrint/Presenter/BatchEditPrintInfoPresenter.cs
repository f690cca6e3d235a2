// BatchEditPrintInfoPresenter: this tool's copy of the Douyin tool's (part 186), with the members this tool's interface and BatchEditPrintInfoView call; the user settings through the shell's (no part of this tool holds it).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.View;

namespace jalrero.DYDDOrderPrint.Presenter
{
    public class BatchEditPrintInfoPresenter : IBatchEditPrintInfoPresenter
    {
        private readonly IBatchEditPrintInfoService _batchEditPrintInfoService;
        private readonly IPrintSetService _printSetService;
        /// <summary>
        /// 快递模板
        /// </summary>
        private readonly IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;

        public BatchEditPrintInfoPresenter(IBatchEditPrintInfoService batchEditPrintInfoService, IShipTmpAndLogisticNoPresenter shipTmpAndLogisticNoPresenter, IPrintSetService printSetService)
        {
            _batchEditPrintInfoService = batchEditPrintInfoService;
            _shipTmpAndLogisticNoPresenter = shipTmpAndLogisticNoPresenter;
            _printSetService = printSetService;
        }

        /// <summary>
        /// 订单打印的公用的presenter
        /// </summary>
        private IOrdersPrintPresenter _ordersPrintPresenter;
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

        /// <summary>
        /// 分销商Presenter
        /// </summary>
        private IChooseSalerPresenter _chooseSalerPresenter;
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

        private BatchEditPrintInfoView _batchEditPrintInfoView;
        /// <summary>
        /// 返回的订单
        /// </summary>
        private IList<Bill_order> _outOrders;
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
        /// <param name="billOrders">当前编辑物流模板需要的信息列表</param>
        public DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders)
        {
            // The field is cleared first, so billOrders comes back empty unless OnUpdateBill runs
            // while the dialog is open.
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
            if (filterOrders.Exists(p => p.Islogisticsprinted == 1))
            {
                // Choosing No drops orders whose waybill was already printed; any other answer
                // keeps them.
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
            IList<int> shopIdList = new List<int>();
            // Each shop id is collected once, for the distributor picker.
            for (int i = 0; i < filterOrders.Count; i++)
            {
                if (!shopIdList.Contains(filterOrders[i].Shopid))
                {
                    shopIdList.Add(filterOrders[i].Shopid);
                }
            }
            // The sub-presenters fill their child views before BindView and ShowDialog.
            chooseSalerPresenter.Start(View.ChooseSalerView1, shopIdList);
            _shipTmpAndLogisticNoPresenter.Start(View.ViewShip, true, false, false);
            View.BindView(filterOrders, printDatas);
            var result = View.ShowDialog();
            billOrders = _outOrders;
            return result;
        }

        /// <summary>
        ///  保存发货单位信息
        /// </summary>
        public void OnUpdateBill(IList<Bill_order> billOrders)
        {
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

        /// <summary>
        /// 检测打印机是否存在
        /// </summary>
        public string Check()
        {
            return _shipTmpAndLogisticNoPresenter.Check();
        }

        /// <summary>
        /// 生成物流编号
        /// </summary>
        public Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, ref string errors)
        {
            return _shipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(listOrder, isUnite, false, out errors);
        }

        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            return ToolServer.ConfigData.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        public void SaveUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            ToolServer.ConfigData.SetUserConfig(sectionGroup, section, configKey, configValue);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            _batchEditPrintInfoView.Presenter = null;
            _batchEditPrintInfoView.Dispose();
            _batchEditPrintInfoView = null;
        }

        /// <summary>
        /// 获得最大总打印次数，为物流打印次数 跟 发货单打印 次数 的最大值
        /// </summary>
        public int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite)
        {
            return _shipTmpAndLogisticNoPresenter.GetTotalPrintCount(listOrder, isUnite);
        }

        /// <summary>
        /// 保存打印设置
        /// </summary>
        public void SavePrintSet()
        {
            Bill_printSet printSet = _printSetService.GetPrintSet();
            if (printSet == null)
            {
                return;
            }
            printSet.Logisticsprinters = _shipTmpAndLogisticNoPresenter.Printer;
            // With no template selected, 0 is stored as the default waybill id.
            printSet.Defaultlogisticsid = _shipTmpAndLogisticNoPresenter.ShipTemplate == null ? 0 : _shipTmpAndLogisticNoPresenter.ShipTemplate.Id;
            printSet.Modifytime = DateTime.Now;
            _printSetService.SavePrintSet(printSet);
        }

        /// <summary>
        /// 界面预览物流单
        /// </summary>
        public void LogisticsPrintedViewDzmd(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isView, bool isSingle)
        {
            ordersPrintPresenter.StartBatchEditView(_billOrderList);
            ordersPrintPresenter.LogisticsPrintedViewDzmd(kdName, _billOrderList, isUnite, isLogisticsAndDelivery, isView, isSingle);
        }

        /// <summary>
        /// 物流单打印
        /// </summary>
        public void LogisticsPrintedDzmd(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId)
        {
            ordersPrintPresenter.StartBatchEditView(_billOrderList);
            ordersPrintPresenter.LogisticsPrintedDzmd(_billOrderList, isUnite, isSF, isCaiNiaoPrint, isView, isSingle, isLogisticsAndDelivery, sysId);
        }

        /// <summary>
        /// 判断是否有权限
        /// </summary>
        public bool CheckIsExit()
        {
            string sign = ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "");
            return ordersPrintPresenter.CheckIsExit(sign);
        }
    }
}
