/*
 * Runs the batch edit dialog for logistics and delivery print info on a set of order ids, and
 * passes printing, numbering and configuration requests from that dialog on to other presenters
 * and services. Start loads the orders, can drop ones that are already printed, starts the saler
 * and ship-template presenters on panels of the view, binds the data and shows the dialog. While
 * the dialog is open, OnUpdateBill records the saved orders in _outOrders, which Start hands back
 * once the dialog closes. The order-print, order-list and saler presenters are resolved lazily
 * through ObjectGetter on first use.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.DbEntity;
using jalrero.DOUYINOrderPrint.Common;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.View;
using Renrafen.ToolBox.Tool;

namespace jalrero.DOUYINOrderPrint.Presenter
{
    public class BatchEditPrintInfoPresenter : IBatchEditPrintInfoPresenter
    {
        /// <summary>
        /// Injected in the constructor together with the ship-template presenter and the user
        /// config and print-set services; these four are the collaborators not fetched lazily.
        /// </summary>
        private readonly IBatchEditPrintInfoService _batchEditPrintInfoService;
        private IUserConfigService _userConfigservice;
        public BatchEditPrintInfoPresenter(IBatchEditPrintInfoService batchEditPrintInfoService, IShipTmpAndLogisticNoPresenter shipTmpAndLogisticNoPresenter, IUserConfigService userConfigservice, IPrintSetService printSetService)
        {
            _batchEditPrintInfoService = batchEditPrintInfoService;
            _shipTmpAndLogisticNoPresenter = shipTmpAndLogisticNoPresenter;
            _userConfigservice = userConfigservice;
            _printSetService = printSetService;
        }

        /// <summary>
        /// 订单打印的公用的presenter
        /// </summary>
        private IOrdersPrintPresenter _ordersPrintPresenter;
        /// <summary>
        /// 订单打印的公用的presenter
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
        /// <summary>
        /// 订单列表的Presenter
        /// </summary>
        private IOrderListPresenter _orderListPresenter;
        /// <summary>
        /// 订单列表的Presenter
        /// </summary>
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
        /// <summary>
        /// 分销商Presenter
        /// </summary>
        private IChooseSalerPresenter _chooseSalerPresenter;
        /// <summary>
        /// 分销商Presenter
        /// </summary>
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
        private IPrintSetService _printSetService;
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
        /// 快递模板
        /// </summary>
        private IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;
        /// <summary>
        /// 显示批量编辑物流发货信息界面
        /// </summary>
        /// <param name="orderCode">需要编辑的订单编号列表</param>
        /// <param name="billOrders">当前编辑物流模板需要的信息列表</param>
        public DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders)
        {
            _outOrders = new List<Bill_order>();

            // A null id list returns Cancel with billOrders null, before any service call is made
            // and before the view is created.
            if (orderCode == null)
            {
                billOrders = null;
                return DialogResult.Cancel;
            }
            Dictionary<int, string> printDatas;
            // The service returns the orders plus print data keyed by int. The result is cast with
            // as, so anything other than a List<Bill_order> is treated the same as no orders.
            var filterOrders = _batchEditPrintInfoService.GetBillOrders(orderCode, out printDatas) as List<Bill_order>;

            if (filterOrders == null || filterOrders.Count == 0)
            {
                View.ShowTips();
                billOrders = null;
                return DialogResult.Cancel;
            }
            // The user is asked only when at least one order is already logistics-printed.
            // Answering No removes those orders, and any other answer keeps them.
            if (CheckHasPrinted(filterOrders))
            {
                var result = View.ShowChoose();
                if (result == DialogResult.No)
                {
                    filterOrders.RemoveAll(p => p.Islogisticsprinted == 1);
                }
            }
            // Checked again because removing printed orders can leave nothing to edit.
            if (filterOrders.Count == 0)
            {
                View.ShowTips();
                billOrders = null;
                return DialogResult.Cancel;
            }
            // Number of requested ids that will not be edited. Example: for 10 ids, where the
            // service returns 7 and the user removes 2 printed ones, 10 - 5 = 5 is passed to
            // View.Show.
            int count = orderCode.Count - filterOrders.Count;
            View.Show(count);
            // Collects distinct shop ids in first-seen order so the saler chooser gets each shop
            // once; orders from shops 3, 5, 3 give [3, 5].
            System.Collections.Generic.IList<int> shopIdList = new System.Collections.Generic.List<int>();
            for (int i = 0; i < filterOrders.Count; i++)
            {
                if (!shopIdList.Contains(filterOrders[i].Shopid))
                {
                    shopIdList.Add(filterOrders[i].Shopid);
                }
            }
            // Both child presenters are started on the view's embedded panels before BindView and
            // ShowDialog, so they are ready when the data is bound and the dialog appears.
            chooseSalerPresenter.Start(View.ChooseSalerView1, shopIdList);
            _shipTmpAndLogisticNoPresenter.Start(View.ViewShip, true, false,false);
            View.BindView(filterOrders, printDatas);
            var result1 = View.ShowDialog();
            // billOrders is whatever OnUpdateBill last stored, whatever the dialog result returned
            // with it.
            billOrders = _outOrders;
            return result1;
        }
        /// <summary>
        /// 检查是否有已打印的单子
        /// </summary>
        /// <param name="billOrdersList"></param>
        /// <returns></returns>
        private bool CheckHasPrinted(IList<Bill_order> billOrdersList)
        {

            // Stops at the first order whose Islogisticsprinted equals 1; an empty list returns
            // false.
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
        /// <param name="billOrders"></param>
        public void OnUpdateBill(IList<Bill_order> billOrders)
        {
            // Stored before the service call so that Start can return these orders; if UpdateBill
            // throws, _outOrders already holds them.
            _outOrders = billOrders;
            _batchEditPrintInfoService.UpdateBill(billOrders);

        }
        /// <summary>
        /// 获取单个对象Sys_shop
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Renrafen.ToolBox.DbEntity.Sys_shop GetSysShop(int shopId)
        {
            return Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopId);
        }
        /// <summary>
        /// 获取对应的Image
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public System.Drawing.Image GetSysImg(int sysId)
        {
            return Renrafen.ToolBox.Tool.ToolServer.GetSysImg(sysId);
        }
        /// <summary>
        /// 检测打印机是否存在
        /// </summary>
        /// <returns></returns>
        public string Check()
        {
            // The printer check is handed to the ship-template presenter, which also supplies the
            // Printer value saved by SavePrintSet.
            return _shipTmpAndLogisticNoPresenter.Check();
        }
        /// <summary>
        /// 生成物流编号
        /// </summary>
        /// <param name="listOrder"></param>
        /// <param name="isUnite"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        public Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(System.Collections.Generic.IList<Bill_order> listOrder, bool isUnite, out string errors)
        {
            // Passes a fixed false as the third argument and returns the ship-template presenter's
            // result and errors unchanged.
            return _shipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(listOrder, isUnite, false, out errors);
        }
        /// <summary>
        /// 获取用户配置
        /// </summary>
        /// <param name="sectionGroup">用户配置表名</param>
        /// <param name="section">类型</param>
        /// <param name="configKey">配置名称</param>
        /// <param name="defaultConfigValue">默认值</param>
        /// <returns></returns>
        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            return _userConfigservice.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }
        /// <summary>
        /// 用户配置保存
        /// </summary>
        /// <param name="sectionGroup">用户配置表名</param>
        /// <param name="section">类型</param>
        /// <param name="configKey">配置名称</param>
        /// <param name="configValue">需要保存的值</param>
        public void SaveUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            _userConfigservice.SetUserConfig(sectionGroup, section, configKey, configValue);
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            //必须释放两个对象
            _batchEditPrintInfoView.Presenter = null;
            // Uses the field rather than the View getter, so no new dialog is created just to be
            // disposed.
            _batchEditPrintInfoView.Dispose();
            _batchEditPrintInfoView = null;
        }
        /// <summary>
        /// 获得最大总打印次数，为物流打印次数 跟 发货单打印 次数 的最大值
        /// </summary>
        /// <param name="listOrder"></param>
        /// <param name="isUnite"></param>
        /// <returns></returns>
        public Int32 GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite)
        {
            return _shipTmpAndLogisticNoPresenter.GetTotalPrintCount(listOrder, isUnite);
        }
        /// <summary>
        /// 保存打印设置
        /// </summary>
        public void SavePrintSet()
        {
            Bill_printSet printSet = _printSetService.GetPrintSet();
            // With no stored print set there is nothing to update, so the current printer and
            // template are not saved.
            if (printSet == null)
            {
                return;
            }
            printSet.Logisticsprinters = _shipTmpAndLogisticNoPresenter.Printer;
            // When no template is selected, id 0 is saved.
            printSet.Defaultlogisticsid = _shipTmpAndLogisticNoPresenter.ShipTemplate==null?0 : _shipTmpAndLogisticNoPresenter.ShipTemplate.Id;
            printSet.Modifytime = DateTime.Now;

            _printSetService.SavePrintSet(printSet);
        }
        /// <summary>
        /// 界面预览物流单
        /// </summary>
        /// <param name="kdName"></param>
        /// <param name="_billOrderList"></param>
        /// <param name="isUnite"></param>
        /// <param name="isLogisticsAndDelivery"></param>
        /// <param name="isView"></param>
        /// <param name="isSingle"></param>
        
        public void LogisticsPrintedViewDzmd(string kdName, System.Collections.Generic.IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isView, bool isSingle)
        {
            // StartBatchEditView gets the same list before the preview, so the order-print
            // presenter has these orders when LogisticsPrintedViewDzmd runs.
            ordersPrintPresenter.StartBatchEditView(_billOrderList);
            ordersPrintPresenter.LogisticsPrintedViewDzmd(kdName,_billOrderList, isUnite, isLogisticsAndDelivery, isView, isSingle);
        }
        /// <summary>
        /// 物流单打印
        /// </summary>
        /// <param name="_billOrderList"></param> 
        /// <param name="isUnite"></param>
        /// <param name="isSF"></param>
        /// <param name="isCaiNiaoPrint"></param>
        /// <param name="isView"></param>
        /// <param name="isSingle"></param>
        /// <param name="isLogisticsAndDelivery"></param>
        /// <param name="sysId"></param>
        public void LogisticsPrintedDzmd(System.Collections.Generic.IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId)
        {
            // Same preparation as the preview path; the trailing null fills the order-print
            // presenter's last parameter.
            ordersPrintPresenter.StartBatchEditView(_billOrderList);
            // isSF and isSingle are each passed in their own place.
            ordersPrintPresenter.LogisticsPrintedDzmd(_billOrderList, isUnite, isSF, isCaiNiaoPrint, isView, isSingle, isLogisticsAndDelivery, sysId, null);
        } 
        /// <summary>
        /// 根据orderCode集合查询订单
        /// </summary>
        /// <param name="orderCodes"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            // Resolves the order-list presenter on first use and returns its result unchanged.
            return orderListPresenter.GetOrderListByOrderCodes(orderCodes);
        }
        /// <summary>
        /// 判断是否有权限
        /// </summary>
        /// <returns></returns>
        public bool CheckIsExit()
        {
            // The stored value defaults to an empty string when it is absent; the permission
            // decision itself is made by the order-print presenter.
            string sign = ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "");

            return ordersPrintPresenter.CheckIsExit(sign);
        }
    }
}
