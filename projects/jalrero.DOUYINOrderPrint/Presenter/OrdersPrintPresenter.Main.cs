// OrdersPrintPresenter: the written half of the tool's print presenter (part 186 holds its Douyin e-waybill members: MELLEDORNewWaybillGet,
// AutoSaveLogisticCompany, the print-component checks), after the Kuaishou and HSQORDER tools' OrdersPrintPresenter in its plainest form:
// delivery notes (the print settings' delivery-note template and printer, through OrdersPrintDeliveryService and part 143's
// PrintDeleverBaseService), express slips (the print settings' express template and printer: the orders take the template's courier and a
// print number through part 186's AutoSaveLogisticCompany and print through OrdersPrintLogisticsSingleService; a Douyin e-waybill template
// fetches and prints its numbers through the e-waybill module's NewMELLEDORWaybillCodeGetPresenter), and the e-waybill numbers' cancel and
// renewal, each through the e-waybill module's presenter of that source (Cainiao, Pinduoduo, TMS, JD Alpha, Douyin).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Jalrero.OrderCommon.Common.Extension;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.DzmdInfo.IDao;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.Presenter;
using jalrero.DOUYINOrderPrint.Common;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.DOUYINOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : IPresenterBase
    {
        private readonly IOrderListService _orderListService;
        private readonly IEncryptAndDecryptDataService _encryptAndDecryptDataService;
        private readonly IPrintSetService _printSetService;
        private readonly IInvoiceTemService _invoiceTemService;
        private readonly IOrdersPrintDeliveryService _ordersPrintDeliveryService;
        private readonly IOrdersPrintLogisticsSingleService _ordersPrintLogisticsSingleService;
        private IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;
        private NewMELLEDORWaybillCodeGetPresenter _newMelledorWaybillCodeGetPresenter;
        private IOrderPrintByCaiNiaoDao _caiNiaoDao;
        private MelledorTipsView _melledorTipsView;
        private IChooseSalerPresenter _chooseSalerPresenter;
        private LogisticsPluralityPrintView _logisticsPluralityPrintView;

        public OrdersPrintPresenter(IOrderListService orderListService, IEncryptAndDecryptDataService encryptAndDecryptDataService, IPrintSetService printSetService,
            IInvoiceTemService invoiceTemService, IOrdersPrintDeliveryService ordersPrintDeliveryService, IOrdersPrintLogisticsSingleService ordersPrintLogisticsSingleService)
        {
            _orderListService = orderListService;
            _encryptAndDecryptDataService = encryptAndDecryptDataService;
            _printSetService = printSetService;
            _invoiceTemService = invoiceTemService;
            _ordersPrintDeliveryService = ordersPrintDeliveryService;
            _ordersPrintLogisticsSingleService = ordersPrintLogisticsSingleService;
        }

        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter
        {
            get
            {
                if (_shipTmpAndLogisticNoPresenter == null)
                {
                    _shipTmpAndLogisticNoPresenter = ObjectGetter.GetPresenter<IShipTmpAndLogisticNoPresenter>();
                }
                return _shipTmpAndLogisticNoPresenter;
            }
        }

        /// <summary>
        /// 抖音电子面单（取号、打印、回收）
        /// </summary>
        public NewMELLEDORWaybillCodeGetPresenter NewMelledorWaybillCodeGetPresenter
        {
            get
            {
                if (_newMelledorWaybillCodeGetPresenter == null)
                {
                    _newMelledorWaybillCodeGetPresenter = new NewMELLEDORWaybillCodeGetPresenter();
                }
                return _newMelledorWaybillCodeGetPresenter;
            }
        }

        public IOrderPrintByCaiNiaoDao CaiNiaoDao
        {
            get
            {
                if (_caiNiaoDao == null)
                {
                    _caiNiaoDao = new OrderPrintByCaiNiaoDao();
                }
                return _caiNiaoDao;
            }
        }

        public MelledorTipsView MelledorTipsView
        {
            get
            {
                if (_melledorTipsView == null || _melledorTipsView.IsDisposed)
                {
                    _melledorTipsView = new MelledorTipsView();
                }
                return _melledorTipsView;
            }
        }

        /// <summary>
        /// 订单转为订单模块的订单（同名字段）
        /// </summary>
        public Bill_orders GetConvertOrder(Bill_order bill_order)
        {
            return bill_order.ModelTrans<Bill_order, Bill_orders>();
        }

        #region 打印发货单、快递单

        /// <summary>
        /// 打印发货单：每个订单一张，发货单号为订单编号
        /// </summary>
        public void StartDeliveryView(IList<Bill_order> billOrderList)
        {
            Bill_printSet printSet = _printSetService.GetPrintSet();
            Sys_invoiceTmp invoiceTmp = null;
            foreach (Sys_invoiceTmp tmp in _invoiceTemService.GetAllInvoiceTem())
            {
                if (printSet != null && tmp.Id == printSet.Defaultinvoicetmpid)
                {
                    invoiceTmp = tmp;
                }
            }
            if (invoiceTmp == null || string.IsNullOrEmpty(printSet.Invoicetmpprinter))
            {
                XtraMessageBox.Show("请先在【打印设置】中选择默认发货单模板和发货单打印机！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            Dictionary<string, IList<Bill_order>> printGroups = new Dictionary<string, IList<Bill_order>>();
            foreach (Bill_order order in billOrderList)
            {
                printGroups[order.Ordercode] = new List<Bill_order> { order };
            }
            _ordersPrintDeliveryService.DeliveryPrinted(printGroups, printSet.Invoicetmpprinter, invoiceTmp.Tmpname);
            foreach (Bill_order order in billOrderList)
            {
                order.Isdeliveryprinted = 1;
                order.Deliveryprinttime = DateTime.Now;
                order.Deliveryprintno = order.Ordercode;
                _orderListService.SaveOrder(new Bill_order { Id = order.Id, Isdeliveryprinted = 1, Deliveryprinttime = order.Deliveryprinttime, Deliveryprintno = order.Ordercode });
            }
        }

        /// <summary>
        /// 打印快递：单打印机界面（发货人、快递单模板与打印机、订单），立即打印 / 预览 / 仅获取单号由界面调本类的打印方法
        /// </summary>
        public void StartLogisticsSingleView(IList<Bill_order> billOrderList)
        {
            using (LogisticsSinglePrintView view = new LogisticsSinglePrintView { Presenter = this })
            {
                _chooseSalerPresenter = ObjectGetter.GetPresenter<IChooseSalerPresenter>();
                _chooseSalerPresenter.Start(view.ChooseSalerView, ShopIds(billOrderList));
                ShipTmpAndLogisticNoPresenter.Start(view.ShipTmpAndLogisticNoView, true, false, true);
                view.InitView(billOrderList);
                view.ShowDialog();
            }
        }

        private static IList<int> ShopIds(IList<Bill_order> billOrderList)
        {
            List<int> shopIds = new List<int>();
            foreach (Bill_order order in billOrderList)
            {
                if (!shopIds.Contains(order.Shopid))
                {
                    shopIds.Add(order.Shopid);
                }
            }
            return shopIds;
        }

        public Renrafen.ToolBox.DbEntity.Sys_shop GetShopById(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        public System.Drawing.Image GetSysImg(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }

        /// <summary>
        /// 发货人检查（界面的发货人视图）
        /// </summary>
        public string CheckSaler()
        {
            return _chooseSalerPresenter == null ? string.Empty : _chooseSalerPresenter.Check();
        }

        /// <summary>
        /// 模板、打印机检查；电子面单模板时加“电子面单”（界面据此走电子面单打印）
        /// </summary>
        public string CheckShipTmpAndLogisticNo()
        {
            Sys_shipTemplate template = ShipTmpAndLogisticNoPresenter.ShipTemplate;
            return ShipTmpAndLogisticNoPresenter.Check() + (template != null && template.IsDzmd ? "电子面单" + template.Shipcompanyname : string.Empty);
        }

        bool IOrdersPrintPresenter.CheckPrintTool(PrintToolEnum printToolEnum, ref SocketEnum socketenum)
        {
            return CheckPrintTool(printToolEnum, out socketenum);
        }

        public int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite)
        {
            return ShipTmpAndLogisticNoPresenter.GetTotalPrintCount(listOrder, isUnite);
        }

        /// <summary>
        /// 普通快递单打印（界面所选模板和打印机）
        /// </summary>
        public void LogisticsPrinted(IList<Bill_order> billOrderList, bool isUnite)
        {
            PrintLogistics(billOrderList, isUnite);
        }

        /// <summary>
        /// 普通快递单预览：本工具的快递单打印服务只出纸，预览同打印
        /// </summary>
        public void LogisticsPrintedView(IList<Bill_order> billOrderList, bool isUnite, bool isLogisticsAndDelivery)
        {
            PrintLogistics(billOrderList, isUnite);
        }

        /// <summary>
        /// 切换到多打印机打印
        /// </summary>
        public void LogisticsChangeView(IList<Bill_order> billOrderList)
        {
            StartLogisticsPluralityView(billOrderList);
        }

        /// <summary>
        /// 抖音电子面单取号（isLeft：只取号）、打印或预览（isPreview），按 printSettings（为空时按界面）的模板和打印机
        /// </summary>
        public void PrintedDYDzmd(IList<Bill_order> billOrderList, bool isUnite, bool isPreview, bool isLeft, PrintToolEnum printTool, PrintSettingsEntity printSettings)
        {
            Sys_shipTemplate template = printSettings == null ? ShipTmpAndLogisticNoPresenter.ShipTemplate : printSettings.Sys_shipTemplate;
            string printer = printSettings == null ? ShipTmpAndLogisticNoPresenter.Printer : printSettings.Printer;
            NewMelledorWaybillCodeGetPresenter.MELLEDORWaybillPrint(WaybillGroups(printTool == PrintToolEnum.CaiNiaoPrintTool ? billOrderList : _encryptAndDecryptDataService.GetOrderListDecryptData(billOrderList), isUnite),
                SysHelper.CurrSysId, DZMDEnum.MELLEDOR, printTool, template, printer, DataConvert.ToInt(template.LeftOffSet), DataConvert.ToInt(template.TopOffSet), isLeft, !isPreview && !isLeft, false, false, null);
        }

        /// <summary>
        /// 拼多多（isByLogisticsCode：非拼多多店铺，按快递公司编码）电子面单打印，由电子面单模块的拼多多 presenter 取号打印
        /// </summary>
        public void PddWaybillPrint(IList<Bill_order> billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isPreview, bool isLeft, bool isFirst, int sysId, bool isByLogisticsCode, PrintSettingsEntity printSettings = null)
        {
            IPddWaybillCodeGetPresenter pdd = ObjectGetter.GetPresenter<IPddWaybillCodeGetPresenter>();
            if (isByLogisticsCode)
            {
                pdd.NotPddWaybillPrint(WaybillGroups(billOrderList, isUnite), isCaiNiaoPrint, sysId, false, null);
            }
            else
            {
                pdd.PddWaybillPrint(WaybillGroups(billOrderList, isUnite), isCaiNiaoPrint, sysId, false, null);
            }
        }

        /// <summary>
        /// 菜鸟云打印（TMS）电子面单打印
        /// </summary>
        public void TMSPrint(IList<Bill_order> billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isPreview, bool isLeft, bool isFirst, int sysId, PrintSettingsEntity printSettings = null)
        {
            ObjectGetter.GetPresenter<ITmsWaybillCodeGetPresenter>().TMSPrint(WaybillGroups(billOrderList, isUnite), isCaiNiaoPrint, sysId, false, null);
        }

        /// <summary>
        /// 京东阿尔法电子面单打印
        /// </summary>
        public void PrintAlphaDzmd(IList<Bill_order> billOrderList, bool isUnite, bool pringTool, bool isPreView, bool isLeft, bool isFirst, int sysId = 0, PrintSettingsEntity printSettings = null)
        {
            ObjectGetter.GetPresenter<IWjWaybillCodeGetPresenter>().JdAlphaPrint(WaybillGroups(billOrderList, isUnite), pringTool, false, null);
        }

        /// <summary>
        /// 京东电子面单打印（同京东阿尔法）
        /// </summary>
        public void LogisticsPrintedViewJD(IList<Bill_order> billOrderList, bool isUnite, bool isOutStore, bool isPrint, bool isCainiaoPrint, bool isFist, PrintSettingsEntity printSettings)
        {
            PrintAlphaDzmd(billOrderList, isUnite, isCainiaoPrint, !isPrint, true, isFist, SysHelper.CurrSysId, printSettings);
        }

        /// <summary>
        /// 没有淘宝/分销店铺时新建网店
        /// </summary>
        public void CreatNewShop()
        {
            ToolServer.ShopData.AddNewShopBySys(new int[] { 1 });
        }

        /// <summary>
        /// 添加京东店铺
        /// </summary>
        public void ShowJDShop()
        {
            ToolServer.ShopData.AddNewShopBySys(new int[] { 9 });
        }

        /// <summary>
        /// 电子面单取号的订单分组：合并时同一收货人一组，否则每个订单一组
        /// </summary>
        private Dictionary<string, IList<Bill_orders>> WaybillGroups(IList<Bill_order> billOrderList, bool isUnite)
        {
            Dictionary<string, IList<Bill_orders>> dicNoAndOrders = new Dictionary<string, IList<Bill_orders>>();
            if (isUnite)
            {
                foreach (List<Bill_order> group in ShipTmpAndLogisticNoPresenter.UniteOrder(new List<Bill_order>(billOrderList)).Values)
                {
                    dicNoAndOrders[Guid.NewGuid().ToString()] = group.ListModelTrans<Bill_order, Bill_orders>();
                }
            }
            else
            {
                foreach (Bill_order order in billOrderList)
                {
                    dicNoAndOrders[Guid.NewGuid().ToString()] = new List<Bill_orders> { GetConvertOrder(order) };
                }
            }
            return dicNoAndOrders;
        }

        /// <summary>
        /// 多打印机打印界面：每组订单由“设置打印信息”（LogisticsPrintSetInfoView）选模板和打印机后打印
        /// </summary>
        public void StartLogisticsPluralityView(IList<Bill_order> billOrderList)
        {
            using (_logisticsPluralityPrintView = new LogisticsPluralityPrintView { Presenter = this })
            {
                _chooseSalerPresenter = ObjectGetter.GetPresenter<IChooseSalerPresenter>();
                _chooseSalerPresenter.Start(_logisticsPluralityPrintView.ChooseSalerView1, ShopIds(billOrderList));
                _logisticsPluralityPrintView.InitView(billOrderList);
                _logisticsPluralityPrintView.ShowDialog();
            }
            _logisticsPluralityPrintView = null;
        }

        /// <summary>
        /// 设置打印信息：所选订单的电子面单模板和打印机，确定后交给多打印机界面
        /// </summary>
        public void StartLogisticsPrintSetInfoView(IList<Bill_order> billOrderList)
        {
            using (LogisticsPrintSetInfoView view = new LogisticsPrintSetInfoView { Presenter = this })
            {
                ShipTmpAndLogisticNoPresenter.Start(view.ShipTmpAndLogisticNoView, true, true, false);
                view.InitView(billOrderList);
                if (view.ShowDialog() == DialogResult.OK && _logisticsPluralityPrintView != null)
                {
                    _logisticsPluralityPrintView._printSettings = view._printSettings;
                }
            }
        }

        /// <summary>
        /// 分割打印：每个订单一张快递单
        /// </summary>
        public void StartSplitLogisticsSingleView(IList<Bill_order> selectedOrders)
        {
            PrintLogistics(selectedOrders, false);
        }

        public void StartDeliveryAndLogisticsSingleView(IList<Bill_order> billOrderList)
        {
            if (PrintLogistics(billOrderList, false))
            {
                StartDeliveryView(billOrderList);
            }
        }

        public void StartDeliveryAndLogisticsPluralityView(IList<Bill_order> billOrderList)
        {
            if (PrintLogistics(billOrderList, true))
            {
                StartDeliveryView(billOrderList);
            }
        }

        /// <summary>
        /// 打印快递单（isUnite：同一收货人的订单合并为一张）；打印设置中没有快递单模板或打印机时提示
        /// </summary>
        private bool PrintLogistics(IList<Bill_order> billOrderList, bool isUnite)
        {
            return PrintLogistics(billOrderList, isUnite, false, null);
        }

        /// <summary>
        /// 打印快递单（isView：电子面单只预览）：printSettings 为空时用打印设置中的默认快递单模板和快递单打印机；电子面单模板由抖音电子面单取号打印
        /// </summary>
        private bool PrintLogistics(IList<Bill_order> billOrderList, bool isUnite, bool isView, PrintSettingsEntity printSettings)
        {
            if (printSettings == null)
            {
                Bill_printSet printSet = _printSetService.GetPrintSet();
                printSettings = new PrintSettingsEntity
                {
                    Sys_shipTemplate = ShipTmpAndLogisticNoPresenter.ShipTemplate,
                    Printer = !string.IsNullOrEmpty(ShipTmpAndLogisticNoPresenter.Printer) ? ShipTmpAndLogisticNoPresenter.Printer
                        : printSet == null || string.IsNullOrEmpty(printSet.Logisticsprinters) ? string.Empty : printSet.Logisticsprinters.Split(';')[0]
                };
            }
            Sys_shipTemplate template = printSettings.Sys_shipTemplate;
            string printer = printSettings.Printer;
            if (template == null || string.IsNullOrEmpty(printer))
            {
                XtraMessageBox.Show("请先在【打印设置】中选择默认快递单模板和快递单打印机！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            if (template.IsDzmd)
            {
                PrintedDYDzmd(billOrderList, isUnite, template, printer, isView);
                return true;
            }
            string errors = string.Empty;
            Dictionary<string, IList<Bill_order>> printGroups = AutoSaveLogisticCompany(billOrderList, true, isUnite, printSettings, ref errors);
            if (printGroups == null || !string.IsNullOrEmpty(errors))
            {
                XtraMessageBox.Show(errors, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            _ordersPrintLogisticsSingleService.LogisticsPrinted(printGroups, template, printer);
            return true;
        }

        /// <summary>
        /// 批量修改打印信息后的打印：其发货人、模板视图由 BatchEditPrintInfoPresenter 启动，所选模板和打印机已存为打印设置
        /// </summary>
        public void StartBatchEditView(IList<Bill_order> billOrderList)
        {
        }

        /// <summary>
        /// 电子面单（网点账号）打印或预览（isPreView），按界面或打印设置中的快递单模板
        /// </summary>
        public void LogisticsPrintedViewDzmd(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isPreView, bool isSfLocal, bool isNetwork)
        {
            LogisticsPrintedDzmd(_billOrderList, isUnite, false, false, isPreView, false, false, SysHelper.CurrSysId, null);
        }

        /// <summary>
        /// 电子面单打印或预览（isPreview）：printSettings 为空时按界面或打印设置中的快递单模板和打印机
        /// </summary>
        public void LogisticsPrintedDzmd(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isPreview, bool isLeft, bool isFirst, int sysId, PrintSettingsEntity printSettings = null)
        {
            PrintLogistics(_billOrderList, isUnite, isPreview, printSettings);
        }

        /// <summary>
        /// 抖音电子面单：订单（菜鸟组件以外解密）按打印编号分组，由电子面单模块取号并打印（isView：预览）
        /// </summary>
        private void PrintedDYDzmd(IList<Bill_order> billOrderList, bool isUnite, Sys_shipTemplate template, string printer, bool isView)
        {
            PrintToolEnum printTool = PrintToolGetter.GetPrintTool(ToolServer.ConfigData.GetUserConfig("AppConfig", "dyTool", "dyToolValue", ""));
            if (printTool != PrintToolEnum.CaiNiaoPrintTool)
            {
                billOrderList = _encryptAndDecryptDataService.GetOrderListDecryptData(billOrderList);
            }
            Dictionary<string, IList<Bill_orders>> dicNoAndOrders = WaybillGroups(billOrderList, isUnite);
            NewMelledorWaybillCodeGetPresenter.MELLEDORWaybillPrint(dicNoAndOrders, SysHelper.CurrSysId, DZMDEnum.MELLEDOR, printTool, template, printer,
                DataConvert.ToInt(template.LeftOffSet), DataConvert.ToInt(template.TopOffSet), false, !isView, false, false, null);
        }

        #endregion

        #region 电子面单回收、重新取号

        /// <summary>
        /// 回收菜鸟电子面单
        /// </summary>
        public string Cancel(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            return RenewWaybills(_billOrderList, ref updatedOrderList,
                order => ObjectGetter.GetPresenter<IOrderPrintByCaiNiaoPresenter>().CancelPrintedOrder(order.IsPackage, order.Ordercode, order.Logisticsno, order.Logisticscompanyid, order.Ordercode, order.Shopid), null);
        }

        /// <summary>
        /// 回收快递鸟电子面单
        /// </summary>
        public string CancelMailNo(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            return RenewWaybills(_billOrderList, ref updatedOrderList,
                order => ObjectGetter.GetPresenter<ICNWaybillCodeGetPresenter>().CancelPrintedOrder(order.Logisticsno, order.Logisticscompanyid), null);
        }

        /// <summary>
        /// 菜鸟电子面单重新取号
        /// </summary>
        public string GetNewDzmdCodeLogic(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            IOrderPrintByCaiNiaoPresenter caiNiao = ObjectGetter.GetPresenter<IOrderPrintByCaiNiaoPresenter>();
            return RenewWaybills(_billOrderList, ref updatedOrderList,
                order => caiNiao.CancelPrintedOrder(order.IsPackage, order.Ordercode, order.Logisticsno, order.Logisticscompanyid, order.Ordercode, order.Shopid),
                order => caiNiao.GetNewDzmdCode(order, order.Ordercode, order.Shopid, false, SysHelper.CurrSysId));
        }

        /// <summary>
        /// 京东阿尔法电子面单重新取号（同快手工具：不先回收旧单号）
        /// </summary>
        public string AlphaNewWaybillCodeGet(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            IWjWaybillCodeGetPresenter alpha = ObjectGetter.GetPresenter<IWjWaybillCodeGetPresenter>();
            return RenewWaybills(_billOrderList, ref updatedOrderList, order => string.Empty, order => alpha.JdAlphaNewWaybillGet(order));
        }

        /// <summary>
        /// 回收抖音电子面单
        /// </summary>
        public string CancelDYWaybill(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            return RenewWaybills(_billOrderList, ref updatedOrderList,
                order => NewMelledorWaybillCodeGetPresenter.CancelDYWaybill(order.Logisticsno, order.Logisticscompanyid, order.Shopid, order.PrintedShopId), null);
        }

        /// <summary>
        /// 回收拼多多（isPddNot：非拼多多店铺）电子面单
        /// </summary>
        public string PddWaybillDisCard(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList, bool isPddNot)
        {
            IPddWaybillCodeGetPresenter pdd = ObjectGetter.GetPresenter<IPddWaybillCodeGetPresenter>();
            return RenewWaybills(_billOrderList, ref updatedOrderList, order => PddDiscard(pdd, order, isPddNot), null);
        }

        /// <summary>
        /// 拼多多电子面单重新取号
        /// </summary>
        public string PddWaybillNewCodeGet(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList, bool isPddNot)
        {
            IPddWaybillCodeGetPresenter pdd = ObjectGetter.GetPresenter<IPddWaybillCodeGetPresenter>();
            return RenewWaybills(_billOrderList, ref updatedOrderList, order => PddDiscard(pdd, order, isPddNot),
                order => isPddNot ? pdd.NotPddNewWaybillGet(order, SysHelper.CurrSysId) : pdd.PddNewWaybillGet(order, SysHelper.CurrSysId));
        }

        private static string PddDiscard(IPddWaybillCodeGetPresenter pdd, Bill_orders order, bool isPddNot)
        {
            return isPddNot ? pdd.NotPddWaybillDiscard(order.Logisticsno, order.Logisticscompanyid) : pdd.PddWaybillDiscard(order.Logisticsno, order.PrintedShopId, order.Logisticscompanyid, order.Shopid);
        }

        /// <summary>
        /// 回收菜鸟云打印（TMS）电子面单
        /// </summary>
        public string TMSDisCard(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            ITmsWaybillCodeGetPresenter tms = ObjectGetter.GetPresenter<ITmsWaybillCodeGetPresenter>();
            return RenewWaybills(_billOrderList, ref updatedOrderList, order => tms.tmsWaybillDiscard(LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid), order.Logisticsno), null);
        }

        /// <summary>
        /// 菜鸟云打印（TMS）电子面单重新取号
        /// </summary>
        public string TMSNewWaybillCodeGet(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            ITmsWaybillCodeGetPresenter tms = ObjectGetter.GetPresenter<ITmsWaybillCodeGetPresenter>();
            return RenewWaybills(_billOrderList, ref updatedOrderList, order => tms.tmsWaybillDiscard(LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid), order.Logisticsno),
                order => tms.tmsNewWaybillGet(order, SysHelper.CurrSysId));
        }

        /// <summary>
        /// 百世下单：本工具不向百世下单（同快手工具）
        /// </summary>
        public string CreateBSOrder(IList<int> orderIdList)
        {
            return string.Empty;
        }

        public void ShowAlphaSetView()
        {
            ObjectGetter.GetPresenter<ISetAlphaInfoPresenter>().Start(1);
        }

        public void ShowNotPddSetView()
        {
            ObjectGetter.GetPresenter<IOrderPrintByCaiNiaoPresenter>().showNotPddSetView();
        }

        public void ShowTMSSetView()
        {
            ObjectGetter.GetPresenter<IOrderPrintByCaiNiaoPresenter>().showSetView();
        }

        /// <summary>
        /// 每个运单号回收一次（discard 返回空为成功），同一运单号的订单清空单号；getNew 不为空时再取新单号，订单取新单号。
        /// 返回各失败订单的原因
        /// </summary>
        private string RenewWaybills(IList<Bill_order> billOrderList, ref IList<Bill_order> updatedOrderList, Func<Bill_orders, string> discard, Func<Bill_orders, Bill_orders> getNew)
        {
            updatedOrderList = new List<Bill_order>();
            List<Bill_order> byWaybill = new List<Bill_order>();
            foreach (Bill_order order in billOrderList)
            {
                if (byWaybill.Find(p => p.Logisticsno == order.Logisticsno) == null)
                {
                    byWaybill.Add(order);
                }
            }
            string errors = string.Empty;
            foreach (Bill_order first in byWaybill)
            {
                IList<Bill_order> sameWaybill = string.IsNullOrEmpty(first.Logisticsno) ? new List<Bill_order> { first } : _orderListService.GetOrderByLogisticNo(first.Logisticsno);
                string result = string.IsNullOrEmpty(first.Logisticsno) ? string.Empty : discard(GetConvertOrder(first));
                if (!string.IsNullOrEmpty(result))
                {
                    errors += first.Ordercode + "：" + result + ";";
                    continue;
                }
                string newNo = string.Empty;
                if (getNew != null)
                {
                    Bill_orders renewed = getNew(GetConvertOrder(first));
                    newNo = renewed == null ? string.Empty : renewed.Logisticsno;
                    if (renewed != null && !string.IsNullOrEmpty(renewed.ErrorMsg))
                    {
                        errors += first.Ordercode + "：" + renewed.ErrorMsg + ";";
                        continue;
                    }
                    if (string.IsNullOrEmpty(newNo))
                    {
                        errors += first.Ordercode + "：获取新运单号失败;";
                        continue;
                    }
                }
                foreach (Bill_order order in sameWaybill)
                {
                    order.Logisticsno = newNo;
                    if (getNew == null)
                    {
                        order.Logisticscompany = string.Empty;
                        order.IsPackage = 0;
                        order.Deliveryprintno = string.Empty;
                        order.Islogisticsprinted = 0;
                    }
                    updatedOrderList.Add(order);
                }
                ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(sameWaybill);
            }
            return errors;
        }

        #endregion
    }
}
