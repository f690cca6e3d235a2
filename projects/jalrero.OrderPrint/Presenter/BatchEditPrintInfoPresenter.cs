/*
 * Drives the batch dialog for editing print information on selected orders and printing their
 * logistics labels. Start loads the orders by id, optionally drops those whose logistics slip is
 * already printed, starts the embedded seller-chooser and ship-template child presenters inside
 * the view, binds the orders and opens the view modally. While the dialog is open, the view calls
 * back into this class. Most of those calls are forwarded to the ship-template presenter, the
 * order-print presenter, the order-list presenter or the config services. OnUpdateBill stores the
 * edited orders, and Start returns them through its out parameter once the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using jalrero.OrderPrint.IService;
using Renrafen.ToolBox.Tool;
using System.Collections;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.View;
using jalrero.OrderPrint.DbEntity;
using System.Windows.Forms;
using Renrafen.ToolBox.DbEntity;
using System.Drawing;

namespace jalrero.OrderPrint.Presenter
{
    public class BatchEditPrintInfoPresenter : IBatchEditPrintInfoPresenter
    {
        #region 定义业务接口
        /// <summary>
        /// The services and the ship-template presenter are injected through the constructor. The
        /// order-print, order-list and seller-chooser presenters instead come lazily from
        /// ObjectGetter on first use.
        /// </summary>
        readonly IBatchEditPrintInfoService _batchEditPrintInfoService;
        IUserConfigService _userConfigservice;
        #endregion

        #region 定义界面接口
        BatchEditPrintInfoView _batchEditPrintInfoView;
        IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;
        IOrdersPrintPresenter _ordersPrintPresenter;
        IOrderListPresenter _orderListPresenter;
        IChooseSalerPresenter _chooseSalerPresenter;
        #endregion

        #region 定义字段
        /// <summary>
        /// Result buffer. It is reset to an empty list at each Start and replaced by OnUpdateBill,
        /// so the caller gets an empty list when the dialog closes without an update.
        /// </summary>
        private IList<Bill_order> _outOrders;
        #endregion

        private  IPrintSetService _printSetService;

        #region 界面属性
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
                    // The back-reference lets the form call OnUpdateBill, SavePrintSet and the
                    // print methods below.
                    _batchEditPrintInfoView.Presenter = this;
                }
                return _batchEditPrintInfoView;
            }
        }
        #endregion
        #region 构造函数
        public BatchEditPrintInfoPresenter(IBatchEditPrintInfoService batchEditPrintInfoService,
            IShipTmpAndLogisticNoPresenter shipTmpAndLogisticNoPresenter, 
            IUserConfigService userConfigservice
            ,IPrintSetService printSetService
            )
        {
            _batchEditPrintInfoService = batchEditPrintInfoService;
            _shipTmpAndLogisticNoPresenter = shipTmpAndLogisticNoPresenter;
            _userConfigservice = userConfigservice;
            _printSetService = printSetService;
        }
        #endregion
        #region 方法
        /// <summary>
        /// 界面启动
        /// </summary>
        /// <param name="billOrders"></param>
        public DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders)
        {
            // Reset first, so a list left over from an earlier dialog cannot be returned from this
            // one.
            _outOrders = new List<Bill_order>();
            if (orderCode == null)
            {
                billOrders = null;
                return DialogResult.Cancel;
            }
            Dictionary<int, string> aliTradeNos;
            // The as cast yields null if the service returns a list type other than
            // List<Bill_order>. That case is handled like an empty result: tips are shown and
            // Cancel is returned.
            List<Bill_order> billOrdersLists = _batchEditPrintInfoService.GetBillOrders(orderCode, out aliTradeNos) as List<Bill_order>;
            if (billOrdersLists == null || billOrdersLists.Count == 0)
            {
                View.ShowTips();
                billOrders = null;
                return DialogResult.Cancel;
            }

            // The prompt appears only when at least one order has Islogisticsprinted == 1.
            // Answering No removes every such order; any other answer keeps them all.
            if (CheckHasPrinted(billOrdersLists) && View.ShowChoose() == DialogResult.No)
            {
                billOrdersLists.RemoveAll(p => p.Islogisticsprinted ==1);
            }

            // If every loaded order was already printed and the user chose No, nothing remains and
            // the dialog is not opened.
            if (billOrdersLists.Count == 0)
            {
                View.ShowTips();
                billOrders = null;
                return DialogResult.Cancel;
            }

            // Counts the requested ids that are not shown. This covers both ids the service
            // returned no order for and printed orders removed above. For example, 10 ids with 8
            // loaded and 2 removed leaves 6, so 4 is passed to View.Show.
            int rowindex = orderCode.Count - billOrdersLists.Count;
            View.Show(rowindex);

            // Builds the distinct shop ids in first-seen order, so the seller chooser covers every
            // shop involved. For example, shops 3, 5, 3 give [3, 5].
            IList<int> shopidlist = new List<int>();
            for (int i = 0; i < billOrdersLists.Count; i++)
            {
                if (!shopidlist.Contains(billOrdersLists[i].Shopid))
                {
                    shopidlist.Add(billOrdersLists[i].Shopid);
                }
            }
            // Both child presenters are started on controls hosted in this view before the orders
            // are bound. This must happen before ShowDialog, which blocks until the form closes.
            chooseSalerPresenter.Start(View.ChooseSalerView1,shopidlist);
            _shipTmpAndLogisticNoPresenter.Start(View.ViewShip, true, false, false);
            View.BindView(billOrdersLists, aliTradeNos);

            DialogResult dgresult = View.ShowDialog();
            // Read after ShowDialog returns, so it holds whatever the last OnUpdateBill call
            // stored while the dialog was open.
            billOrders = _outOrders;
            return dgresult;
        }

        /// <summary>
        /// 检查订单中是否已经打印过物流单
        /// </summary>
        /// <param name="billOrdersList"></param>
        /// <returns></returns>
        private bool CheckHasPrinted(IList<Bill_order> billOrdersList)
        {
            // Returns at the first printed order; an empty list gives false.
            foreach (Bill_order o in billOrdersList)
            {
                if (o.Islogisticsprinted == 1)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 修改订单信息
        /// </summary>
        /// <param name="billOrders"></param>
        public void OnUpdateBill(IList<Bill_order> billOrders)
        {
            // The list is kept before the service writes it, so Start hands back the same list
            // instance the view passed in.
            _outOrders = billOrders;
            _batchEditPrintInfoService.UpdateBill(billOrders);
        }

        /// <summary>
        /// 通过SysshopId获取该店铺
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Sys_shop GetSysShop(int shopId)
        {
            return ToolServer .ShopData.GetShopById(shopId);
        }
        //获取物流图片
        public Image GetSysImg(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }

        //店铺下其它检查
        public string Check(ref string cpCode)
        {
            // The ship-template presenter may rewrite cpCode through the ref parameter, and the
            // change reaches the caller.
            return _shipTmpAndLogisticNoPresenter.Check(ref cpCode);
        }
        //根据订单信息初始化生成物流单号
       public Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(  IList<Bill_order> listOrder,
                                                                           bool isUnite,out string errors)
        {
           // Forwards with the third argument fixed to false. The result groups orders under
           // string keys, and any problems are reported through errors.
           return _shipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(listOrder,isUnite,false,out errors);
        }
        //获取上次配置
        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            return _userConfigservice.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }
        //保存配置
        public void SaveUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            _userConfigservice.SetUserConfig(sectionGroup, section, configKey, configValue);
        }
        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {
            // Clears the back-reference before disposing the form, then nulls the field so a later
            // View read builds a new form.
            _batchEditPrintInfoView.Presenter = null;
            _batchEditPrintInfoView.Dispose();
            _batchEditPrintInfoView = null;
        }

        /// <summary>
        /// 总打印数量
        /// </summary>
        /// <param name="listOrder"></param>
        /// <returns></returns>
        public int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite)
        {
            // The count comes entirely from the ship-template presenter, including how isUnite
            // affects it.
            return _shipTmpAndLogisticNoPresenter.GetTotalPrintCount(listOrder, isUnite);
        }

        /// <summary>
        /// 确定时保存打印设置
        /// </summary>
        public void SavePrintSet()
        {
            // Nothing is saved when no print set exists.
            Bill_printSet printSet = _printSetService.GetPrintSet();
            if (printSet == null) return;

            // Writes the printer and template currently chosen in the child presenter, using
            // template id 0 when none is selected, and stamps the modification time.
            printSet.Logisticsprinters = _shipTmpAndLogisticNoPresenter.Printer;
            printSet.Defaultlogisticsid = _shipTmpAndLogisticNoPresenter.ShipTemplate == null ? 0 : _shipTmpAndLogisticNoPresenter.ShipTemplate.Id;
            printSet.Modifytime = DateTime.Now;
            _printSetService.SavePrintSet(printSet);
        }
        /// <summary>
        /// 获取电子面单物流打印预览或者直接打印
        /// </summary>
        /// <param name="kdName"></param>
        /// <param name="_billOrderList"></param>
        /// <param name="isUnite"></param>
        /// <param name="isLogisticsAndDelivery"></param>
        /// <param name="isView"></param>
        /// <param name="isSingle"></param>
        public void LogisticsPrintedViewDzmd(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isView, bool isSingle)
        {
            // Primes the print presenter with the same order list before the print request.
            ordersPrintPresenter.StartBatchEditView(_billOrderList);
            ordersPrintPresenter.LogisticsPrintedViewDzmd(kdName, _billOrderList, isUnite, isLogisticsAndDelivery, isView, isSingle);
        }
        /// <summary>
        /// 获取电子面单物流打印预览或者直接打印
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <param name="isUnite"></param>
        /// <param name="isSF"></param>
        /// <param name="isCaiNiaoPrint"></param>
        /// <param name="isView"></param>
        /// <param name="isSingle"></param>
        /// <param name="isLogisticsAndDelivery"></param>
        /// <param name="sysId"></param>
        public void LogisticsPrintedDzmd(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId)
        {
            // Same two-step order as the method above: StartBatchEditView with the orders comes
            // first, then the print call with all flags forwarded unchanged.
            ordersPrintPresenter.StartBatchEditView(_billOrderList);
            ordersPrintPresenter.LogisticsPrintedDzmd(_billOrderList, isUnite, isSF, isCaiNiaoPrint, isView, isSingle, isLogisticsAndDelivery, sysId);
        }
        /// <summary>
        /// 获取订单
        /// </summary>
        /// <param name="orderCodes"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            // Pure forward to the order-list presenter.
            return orderListPresenter.GetOrderListByOrderCodes(orderCodes);
        }
        /// <summary>
        /// 是否打印小精灵订单
        /// </summary>
        /// <returns></returns>
        public bool CheckIsExit()
        {
            // Reads the pddTool setting from the AppConfig group, defaulting to an empty string,
            // and lets the print presenter decide from that value.
            string pddTool = ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "");
            return ordersPrintPresenter.CheckIsExit(pddTool);
        }
        #endregion
    }
}
