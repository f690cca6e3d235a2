// ToolPresenter: the start of the Mengdian order tool (no part of this tool holds it, nor any view or presenter of it), after the Weimob
// tool's ToolPresenter: it opens the tool's SQLite database DB/nsdata.sdf beside the assembly (CommonData, its tables from DB/mdorder.sql and the
// shipped order modules' scripts; the order modules open the same file, their database beside them, as the Vipshop tool's start does), starts the tool's base-data update (ToolService), then
// shows the plain order list view (OrderListView) and serves it with the tool's services: the Mengdian shops (sys 32), the orders of its
// OrderListDao, the download (DownloadOfWMOrderDetailService), the seller note (BatchEditSellerNoteService), ship through the Mengdian api
// (WMApiService with the sender of ChooseSalerService), the export (ExportOrderService), the bill of loading (GetGoodsPrintService), the express
// slips (OrdersPrintLogisticsSingleService, OrdersPrintLogisticsPluralityService) and the print settings (UserConfigService).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.DbEntity;
using jalrero.MDOrderPrint.Common;
using jalrero.MDOrderPrint.DbEntity;
using jalrero.MDOrderPrint.DbEntity.ViewEntity;
using jalrero.MDOrderPrint.IDao;
using jalrero.MDOrderPrint.IPresenter;
using jalrero.MDOrderPrint.IService;
using jalrero.MDOrderPrint.Service;
using jalrero.MDOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.MDOrderPrint.Presenter
{
    public class ToolPresenter : IToolPresenter, IPresenterBase
    {
        /// <summary>萌店的平台编号（sys_sysInfo 32）</summary>
        private const int MDSysId = (int)Vshop.wangmeng;

        private readonly IDownloadBaseService _downloadBaseService;
        private readonly IOrderListDao _orderListDao;
        private readonly IBatchEditSellerNoteService _sellerNoteService;
        private readonly IChooseSalerService _chooseSalerService;
        private readonly IOrderListService _orderListService;
        private readonly IExportOrderService _exportOrderService;
        private readonly IGetGoodsPrintService _getGoodsPrintService;
        private readonly IOrdersPrintDao _ordersPrintDao;
        private readonly IOrdersPrintLogisticsSingleService _singleService;
        private readonly IOrdersPrintLogisticsPluralityService _pluralityService;
        private readonly IUserConfigService _userConfigService;
        private readonly IToolService _toolService;
        private ToolViewBase _toolView;
        private OrderListView _orderListView;

        public ToolPresenter(IDownloadBaseService downloadBaseService, IOrderListDao orderListDao, IBatchEditSellerNoteService sellerNoteService,
            IChooseSalerService chooseSalerService, IOrderListService orderListService, IExportOrderService exportOrderService,
            IGetGoodsPrintService getGoodsPrintService, IOrdersPrintDao ordersPrintDao, IOrdersPrintLogisticsSingleService singleService,
            IOrdersPrintLogisticsPluralityService pluralityService, IUserConfigService userConfigService, IToolService toolService)
        {
            _downloadBaseService = downloadBaseService;
            _orderListDao = orderListDao;
            _sellerNoteService = sellerNoteService;
            _chooseSalerService = chooseSalerService;
            _orderListService = orderListService;
            _exportOrderService = exportOrderService;
            _getGoodsPrintService = getGoodsPrintService;
            _ordersPrintDao = ordersPrintDao;
            _singleService = singleService;
            _pluralityService = pluralityService;
            _userConfigService = userConfigService;
            _toolService = toolService;
        }

        /// <summary>
        /// 加载工具：工具数据库（订单模块的数据库是同一个文件：模板、运单计数等），报表模板，更新快递单基础数据；需要更新地区数据
        /// </summary>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            _toolView = toolView;
            string dbFile = Path.Combine(Path.Combine(Path.GetDirectoryName(typeof(ToolPresenter).Assembly.Location), "DB"), "nsdata.sdf");
            CommonData.Initial(toolView, "Data Source=" + dbFile + ";Pooling=true;FailIfMissing=false");
            Jalrero.OrderCommon.Common.CommonData.Initial("ORDERCOMMON");
            CopyReport();
            _toolService.StartUpdateBaseData();
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.AreaData);
        }

        /// <summary>
        /// 复制本工具的报表模板（提货单）到订单模块的报表目录，打印服务从那里读取
        /// </summary>
        private static void CopyReport()
        {
            string sourcePath = Path.Combine(Path.GetDirectoryName(typeof(ToolPresenter).Assembly.Location), "Report");
            string targetPath = Path.Combine(Path.Combine(Path.Combine(AppConfig.CurrentDomainDirectory, "Tool"), "ORDERCOMMON"), "Report");
            if (!Directory.Exists(sourcePath))
            {
                return;
            }
            Directory.CreateDirectory(targetPath);
            foreach (string file in Directory.GetFiles(sourcePath, "*.grf"))
            {
                File.Copy(file, Path.Combine(targetPath, Path.GetFileName(file)), true);
            }
        }

        /// <summary>
        /// 打开工具：显示订单列表
        /// </summary>
        public void OnOpenTool()
        {
            if (_orderListView == null)
            {
                _orderListView = new OrderListView();
                _orderListView.Presenter = this;
            }
            _toolView.DisplayView(_orderListView);
            _orderListView.InitView();
        }

        /// <summary>
        /// 关闭工具（程序退出时不再询问）
        /// </summary>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            cancelClose = false;
            if (beforeAppExit || toolView.GetCurrentDisplayView() == null)
            {
                return;
            }
            string strQuestion = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            if (XtraMessageBox.Show(strQuestion, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                cancelClose = true;
            }
        }

        /// <summary>
        /// 萌店网店（第一项为全部网店，值为0）
        /// </summary>
        public IList<BeanWithImg> GetShop()
        {
            IList<BeanWithImg> shopBeanImgs = ToolServer.ShopData.GetShopBeanImgsBySys(MDSysId);
            shopBeanImgs.Insert(0, new BeanWithImg { Img = null, Name = "全部网店", Value = "0" });
            return shopBeanImgs;
        }

        /// <summary>
        /// 添加萌店网店（外壳程序的网店设置）
        /// </summary>
        public bool CreateNewShop()
        {
            return ToolServer.ShopData.AddNewShopBySys(MDSysId);
        }

        public IList<Bill_order> GetOrderList(int shopId)
        {
            return _orderListDao.GetOrderList(shopId);
        }

        /// <summary>
        /// 下载订单：先取总数（服务的下载结果按它报告），再下载
        /// </summary>
        public DownloadMessage DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity)
        {
            orderConditionEntity.SysId = MDSysId;
            DownloadMessage message = _downloadBaseService.GetOrderTotalResults(orderConditionEntity);
            if (!message.IsOk)
            {
                return message;
            }
            return _downloadBaseService.Download(orderConditionEntity);
        }

        /// <summary>
        /// 上次按订单编号下载时没有下载成功的编号（下载服务记下的）
        /// </summary>
        public string GetFailCodes()
        {
            return _userConfigService.GetUserConfig("AppConfig", "WMFailCode", "WMCode", "");
        }

        /// <summary>
        /// 卖家备注：选中订单的备注和旗帜，保存并上传到萌店；完成时（服务的UpdateFinished）回调
        /// </summary>
        public void EditSellerNote(IList<int> orderIds, string note, int flag, Action finished)
        {
            IList<Bill_order> orders = _sellerNoteService.GetBillOrders(orderIds);
            foreach (Bill_order order in orders ?? new List<Bill_order>())
            {
                order.Orderremark = note;
                order.Orderremarkflag = flag;
            }
            UpdateFinished handler = null;
            handler = delegate
            {
                _sellerNoteService.UpdateFinished -= handler;
                finished();
            };
            _sellerNoteService.UpdateFinished += handler;
            _sellerNoteService.Update(orders);
        }

        public IList<Renrafen.ToolBox.DbEntity.Sys_shipCompany> GetShipCompanies()
        {
            return ToolServer.BaseData.GetShipCompanyList();
        }

        public IList<Bill_order> GetOrders(IList<int> orderIds)
        {
            return _sellerNoteService.GetBillOrders(orderIds) ?? new List<Bill_order>();
        }

        /// <summary>
        /// 发货：每个订单以它的发货人（没有时为默认发货人）、快递公司和运单号通知萌店发货，成功的订单记为已发货；返回失败的订单和原因
        /// </summary>
        public string Ship(IList<Bill_order> orders, int shipCompanyId)
        {
            Renrafen.ToolBox.DbEntity.Sys_shipCompany company = ToolServer.BaseData.GetShipCompanyById(shipCompanyId);
            WMApiService api = new WMApiService(_orderListService);
            string failed = string.Empty;
            foreach (Bill_order order in orders)
            {
                Bill_deliveryAddress sender = _chooseSalerService.GetDeliveryAddress(order.Deliveryaddressid) ?? _chooseSalerService.GetDefaultAddress();
                order.Logisticscompanyid = shipCompanyId;
                order.Logisticscompany = company == null ? string.Empty : company.Name;
                if (sender != null)
                {
                    order.Deliveryaddressid = sender.Id;
                }
                string result = api.DealItem(ToolServer.ShopData.GetShopById(order.Shopid), order, sender, 1);
                if (result.Length == 0)
                {
                    order.State = (int)OrderStateEnum.等待确认收货;
                    order.Deliverytime = DateTime.Now;
                }
                else
                {
                    failed += order.Ordercode + "：" + result + "\n";
                }
                _chooseSalerService.SaveOrder(new List<Bill_order> { order });
            }
            return failed;
        }

        public DataTable GetExportOrderTable(IList<int> orderIdList)
        {
            return _exportOrderService.GetExportOrderTable(orderIdList);
        }

        /// <summary>
        /// 设置导出字段：勾选的按显示顺序导出，其余隐藏
        /// </summary>
        public void ShowExportColumnSet()
        {
            IList<Bill_exportField> fields = _exportOrderService.GetAllExportField();
            using (ColumnChooseView view = new ColumnChooseView("设置导出字段", "Fieldname"))
            {
                view.LoadColumns(fields.Where(f => f.Canexport).Cast<object>(), fields.Where(f => !f.Canexport).Cast<object>());
                if (view.ShowDialog() == DialogResult.OK)
                {
                    _exportOrderService.SaveExportField(view.Hidden.Cast<Bill_exportField>().ToList(), view.Chosen.Cast<Bill_exportField>().ToList());
                }
            }
        }

        /// <summary>
        /// 本机的打印机（默认打印机在前）
        /// </summary>
        public List<string> GetPrinters()
        {
            List<string> result = new List<string>();
            try
            {
                string defaultPrinter = new System.Drawing.Printing.PrintDocument().PrinterSettings.PrinterName;
                if (!string.IsNullOrEmpty(defaultPrinter))
                {
                    result.Add(defaultPrinter);
                }
                foreach (string printer in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                {
                    if (!result.Contains(printer))
                    {
                        result.Add(printer);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取打印机失败", ex);
            }
            return result;
        }

        /// <summary>
        /// 打印（或预览）选中订单的提货单：各订单的商品
        /// </summary>
        public void PrintGoods(IList<int> orderIds, string printer, bool preview)
        {
            List<Bill_orderProduct> products = new List<Bill_orderProduct>();
            foreach (int orderId in orderIds)
            {
                products.AddRange(_ordersPrintDao.GetBillOrderProducts(orderId));
            }
            if (preview)
            {
                _getGoodsPrintService.GetGoodsPrintedView(products, printer, "提货单");
            }
            else
            {
                _getGoodsPrintService.GetGoodsPrinted(products, printer, "提货单");
            }
        }

        /// <summary>
        /// 快递单模板（订单模块的模板，显示的）
        /// </summary>
        public IList<Sys_shipTemplate> GetShipTemplates()
        {
            return new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao().GetAllShipTemplate(true);
        }

        /// <summary>
        /// 打印（或预览）选中订单的快递单：每单一个打印号，订单记下模板、打印机和发货人（没有时为默认发货人）；
        /// 打印一台打印机的（单个）或按打印机分组（多个）；打印后订单记为快递单已打印
        /// </summary>
        public string PrintLogistics(IList<int> orderIds, Sys_shipTemplate shipTemplate, string printer, bool preview, bool plural)
        {
            IList<Bill_order> orders = GetOrders(orderIds);
            Bill_deliveryAddress defaultSender = _chooseSalerService.GetDefaultAddress();
            Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList = new Dictionary<string, IList<Bill_order>>();
            foreach (Bill_order order in orders)
            {
                order.Logisticsprinter = printer;
                order.Logisticsprinttmpid = shipTemplate.Id;
                order.Logisticsprinttmpname = shipTemplate.ShipTemplateName;
                if (_chooseSalerService.GetDeliveryAddress(order.Deliveryaddressid) == null && defaultSender != null)
                {
                    order.Deliveryaddressid = defaultSender.Id;
                }
                dicPrintNoAndOrderList[order.Ordercode] = new List<Bill_order> { order };
            }
            string message = string.Empty;
            if (preview)
            {
                _singleService.LogisticsPrintedView(dicPrintNoAndOrderList, shipTemplate, false, null, ref message);
                return message;
            }
            if (plural)
            {
                Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterNameAndSinglePrint = new Dictionary<string, Dictionary<string, IList<Bill_order>>>();
                dicPrinterNameAndSinglePrint[printer] = dicPrintNoAndOrderList;
                _pluralityService.LogisticsPrinted(dicPrinterNameAndSinglePrint, ref message);
            }
            else
            {
                _singleService.LogisticsPrinted(dicPrintNoAndOrderList, shipTemplate, false, null, ref message);
            }
            foreach (Bill_order order in orders)
            {
                order.Islogisticsprinted = 1;
                order.Logisticsprinttime = DateTime.Now;
            }
            _chooseSalerService.SaveOrder(orders);
            return message;
        }

        public InvoiceBillPrintSettingEntity ReadPrintSetting()
        {
            return _userConfigService.ReadPrintCnt();
        }

        public void SavePrintSetting(InvoiceBillPrintSettingEntity setting)
        {
            _userConfigService.SaveSettings(setting);
        }
    }
}
