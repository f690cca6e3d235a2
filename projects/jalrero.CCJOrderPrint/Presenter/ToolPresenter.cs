// ToolPresenter: the start of the Chuchujie order tool (no part of this tool holds it, nor any view or presenter), after the Zhe800 and
// Chuchutong tools' ToolPresenter: it opens the tool's SQLite database DB/nsdata.db beside the assembly (CommonData, its tables from
// DB/ccjorder.sql), upgrades it through its ToolService, then shows the plain order list view (OrderListView) and serves it, each job through
// the tool's own service (part 022): the shops and the list (OrderListService), the download (DownloadOfOrderDetailService), the ship
// (BatchSendItemService, which CCJApiService sends to Chuchujie), the seller note (BatchEditSellerNoteService), the export (ExportOrderService),
// the delete (BatchDeleteOrderService), the delivery notes (OrdersPrintDeliveryService), the picking list (BillOfLoadingService, GetGoodsPrintService) and its copies (DeleverBillSetCntService), the express
// slips (OrdersPrintLogisticsSingleService), the senders (ManageDeleveryService) and the default one (ChooseSalerService), the rating
// (BatchTradeRateService), the goods' short titles (ManageShortTitleService), the list's sort (BillOrderSortSettingService) and the delete of the orders placed before a time
// (BatchDeleteOrderListService).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.CCJOrderPrint.Common;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.DbEntity.Enum;
using jalrero.CCJOrderPrint.DbEntity.ViewEntity;
using jalrero.CCJOrderPrint.IPresenter;
using jalrero.CCJOrderPrint.IService;
using jalrero.CCJOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.CCJOrderPrint.Presenter
{
    public class ToolPresenter : IToolPresenter, IPresenterBase
    {
        private readonly IToolService _toolService;
        private readonly IOrderListService _orderListService;
        private readonly IDownloadOfOrderDetailService _downloadService;
        private readonly IBatchEditSellerNoteService _sellerNoteService;
        private readonly IExportOrderService _exportOrderService;
        private readonly IBatchDeleteOrderService _deleteOrderService;
        private readonly IPrintSetService _printSetService;
        private readonly IShipTemplateService _shipTemplateService;
        private readonly IChooseSalerService _chooseSalerService;
        private readonly IBatchTradeRateService _tradeRateService;
        private readonly IManageDeleveryService _manageDeleveryService;
        private readonly IBatchDeleteOrderListService _deleteOrderListService;
        private readonly IBillOfLoadingService _billOfLoadingService;
        private readonly IDeleverBillSetCntService _deleverBillSetCntService;
        private readonly IManageShortTitleService _manageShortTitleService;
        private readonly IBillOrderSortSettingService _sortSettingService;
        private ToolViewBase _toolView;
        private OrderListView _orderListView;

        public ToolPresenter(IToolService toolService, IOrderListService orderListService, IDownloadOfOrderDetailService downloadService,
            IBatchEditSellerNoteService sellerNoteService, IExportOrderService exportOrderService, IBatchDeleteOrderService deleteOrderService, IPrintSetService printSetService,
            IShipTemplateService shipTemplateService, IChooseSalerService chooseSalerService, IBatchTradeRateService tradeRateService,
            IManageDeleveryService manageDeleveryService, IBatchDeleteOrderListService deleteOrderListService, IBillOfLoadingService billOfLoadingService,
            IDeleverBillSetCntService deleverBillSetCntService, IManageShortTitleService manageShortTitleService,
            IBillOrderSortSettingService sortSettingService)
        {
            _sortSettingService = sortSettingService;
            _manageShortTitleService = manageShortTitleService;
            _deleverBillSetCntService = deleverBillSetCntService;
            _billOfLoadingService = billOfLoadingService;
            _manageDeleveryService = manageDeleveryService;
            _deleteOrderListService = deleteOrderListService;
            _toolService = toolService;
            _orderListService = orderListService;
            _downloadService = downloadService;
            _sellerNoteService = sellerNoteService;
            _exportOrderService = exportOrderService;
            _deleteOrderService = deleteOrderService;
            _printSetService = printSetService;
            _shipTemplateService = shipTemplateService;
            _chooseSalerService = chooseSalerService;
            _tradeRateService = tradeRateService;
        }

        /// <summary>
        /// 加载工具时执行的操作：工具数据库与订单模块的数据，升级工具数据库，需要更新物流公司与地区数据
        /// </summary>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            _toolView = toolView;
            string dbFile = Path.Combine(Path.Combine(Path.GetDirectoryName(typeof(ToolPresenter).Assembly.Location), "DB"), "nsdata.db");
            string conn = "Data Source=" + dbFile + ";Pooling=true;FailIfMissing=false";
            CommonData.Initial(toolView, conn);
            Jalrero.OrderCommon.Common.CommonData.Initial("ORDERCOMMON");
            ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code, conn, _toolService.GetUpdateSql());
            _downloadService.ToolCode = toolView.Code;
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.LogisticsCompany);
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.AreaData);
            _toolService.UpdateSqlofLogisticsNoCount();
            _toolService.InsertOrderFiled();
            _toolService.InsertBaseData();
            _toolService.updateBaseDate10031();
            _toolService.updateBaseDate10032();
            _toolService.InsertBaseData10033();
            _toolService.StartUpdateBaseData();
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
        /// 楚楚街网店（第一项为全部网店，值为0）
        /// </summary>
        public IList<BeanWithImg> GetShop()
        {
            return _orderListService.GetShop();
        }

        /// <summary>
        /// 添加楚楚街网店（外壳程序的网店设置）
        /// </summary>
        public bool CreateNewShop()
        {
            return ToolServer.ShopData.AddNewShopBySys(SysHelper.CurrSysId);
        }

        /// <summary>
        /// 网店的订单（状态为订单列表的 OrderStats，关键字查订单号、买家、收货人、快递单号等），不按打印状态和时间筛选
        /// </summary>
        public IList<Bill_order> GetOrderList(int shopId, int orderState, string keyWord)
        {
            OrderGridColumnAndDataEntity data = _orderListService.GetOrderListColumnAndData(shopId, orderState, -1, keyWord, -1, 0, 0, 1);
            return data.billOrderList ?? new List<Bill_order>();
        }

        /// <summary>
        /// 下载订单：先取总数（取不到时报告其错误），再下载
        /// </summary>
        public DownloadMessage DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = _downloadService.GetOrderTotalResults(orderConditionEntity);
            if (!message.IsOk)
            {
                return message;
            }
            return _downloadService.DownloadOrderDetail(orderConditionEntity);
        }

        public IList<Bean> GetAllExpressCompany()
        {
            return _orderListService.GetAllExpressCompany();
        }

        public IList<string> GetPrinters()
        {
            return _printSetService.GetCurrentPrinters();
        }

        public IList<Sys_shipTemplate> GetShipTemplates()
        {
            return _shipTemplateService.GetAllShipTemplate(true);
        }

        /// <summary>
        /// 发货：订单记下物流公司和快递单号后逐个发给楚楚街（后台线程，结束时回调 finished）；每次发货取一个新的发货服务，结果只含这次的订单
        /// </summary>
        public void SendItem(IList<Bill_order> orders, int logisticsCompanyId, string logisticsNo, SendItemFinished finished)
        {
            foreach (Bill_order order in orders)
            {
                order.Logisticscompanyid = logisticsCompanyId;
                if (!string.IsNullOrEmpty(logisticsNo))
                {
                    order.Logisticsno = logisticsNo;
                }
            }
            IBatchSendItemService sendItemService = ObjectGetter.GetService<IBatchSendItemService>();
            sendItemService.UpdateBillOrder(orders);
            sendItemService.SendItemFinished += finished;
            sendItemService.SendItem(orders);
        }

        /// <summary>
        /// 修改卖家备注和旗帜（后台线程，结束时回调 finished）
        /// </summary>
        public void EditSellerNote(IList<Bill_order> orders, string note, int flag, UpdateFinished finished)
        {
            foreach (Bill_order order in orders)
            {
                order.Orderremark = note;
                order.Orderremarkflag = flag;
                order.Modifytime = DateTime.Now;
            }
            _sellerNoteService.UpdateFinished -= finished;
            _sellerNoteService.UpdateFinished += finished;
            _sellerNoteService.Update(orders);
        }

        public DataTable GetExportOrderTable(IList<int> orderIds)
        {
            return _exportOrderService.GetExportOrderTable(orderIds);
        }

        public void DeleteOrders(IList<int> orderIds)
        {
            _deleteOrderService.Delete(orderIds);
        }

        /// <summary>
        /// 作废订单，或恢复作废的订单
        /// </summary>
        public void AbandonOrders(IList<int> orderIds, bool abandon)
        {
            if (abandon)
            {
                _orderListService.AbandonOrder(orderIds);
            }
            else
            {
                _orderListService.RecoveryOrder(orderIds);
            }
        }

        /// <summary>
        /// 打印（或预览）发货单：每个订单一张；打印后标记为发货单已打印
        /// </summary>
        public void PrintDelivery(IList<Bill_order> orders, string printer, string tempName, bool isPreview)
        {
            Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList = new Dictionary<string, IList<Bill_order>>();
            foreach (Bill_order order in orders)
            {
                dicPrintNoAndOrderList[order.Ordercode] = new List<Bill_order> { order };
            }
            IOrdersPrintDeliveryService printService = ObjectGetter.GetService<IOrdersPrintDeliveryService>();
            if (isPreview)
            {
                printService.DeliveryPrintedView(dicPrintNoAndOrderList, printer, tempName);
                return;
            }
            printService.DeliveryPrinted(dicPrintNoAndOrderList, printer, tempName);
            _orderListService.SetLogistiscOrDeliveryPrintState(orders.Select(o => o.Id).ToList(), true, false);
        }

        /// <summary>
        /// 打印（或预览）选中订单的拣货单（提货单模板）：BillOfLoadingService 把同一商品（名称和销售属性）的数量合为一行
        /// </summary>
        public void PrintGoods(IList<Bill_order> orders, string printer, bool isPreview)
        {
            IList<Bill_orderProduct> products = _billOfLoadingService.GetBillProdect(orders);
            IGetGoodsPrintService printService = ObjectGetter.GetService<IGetGoodsPrintService>();
            if (isPreview)
            {
                printService.GetGoodsPrintedView(products, printer, "提货单");
            }
            else
            {
                printService.GetGoodsPrinted(products, printer, "提货单");
            }
        }

        /// <summary>
        /// 单个打印（或预览）快递单：每个订单一张，订单记下所用的模板和打印机；打印后标记为快递单已打印。返回打印服务的提示
        /// </summary>
        public string PrintLogistics(IList<Bill_order> orders, Sys_shipTemplate shipTemplate, string printer, bool isPreview)
        {
            Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList = new Dictionary<string, IList<Bill_order>>();
            foreach (Bill_order order in orders)
            {
                order.Logisticsprinter = printer;
                order.Logisticsprinttmpid = shipTemplate.Id;
                order.Logisticsprinttmpname = shipTemplate.ShipTemplateName;
                dicPrintNoAndOrderList[order.Ordercode] = new List<Bill_order> { order };
            }
            IOrdersPrintLogisticsSingleService printService = ObjectGetter.GetService<IOrdersPrintLogisticsSingleService>();
            string message = string.Empty;
            if (isPreview)
            {
                printService.LogisticsPrintedView(dicPrintNoAndOrderList, shipTemplate, false, null, ref message);
                return message;
            }
            printService.LogisticsPrinted(dicPrintNoAndOrderList, shipTemplate, false, null, ref message);
            foreach (Bill_order order in orders)
            {
                order.Islogisticsprinted = 1;
                order.Logisticsprinttime = DateTime.Now;
            }
            _chooseSalerService.SaveOrder(orders);
            return message;
        }

        /// <summary>
        /// 订单的发货人设为默认发货人并保存；没有默认发货人时返回 null，订单不改
        /// </summary>
        public Bill_deliveryAddress SetDefaultSaler(IList<Bill_order> orders)
        {
            Bill_deliveryAddress address = _chooseSalerService.GetDefaultAddress();
            if (address == null)
            {
                return null;
            }
            foreach (Bill_order order in orders)
            {
                order.Deliveryaddressid = address.Id;
                order.Deliveryaddress = address.Province + address.City + address.District + address.Streetaddress;
            }
            _chooseSalerService.SaveOrder(orders);
            return address;
        }

        /// <summary>
        /// 好评（后台线程，结束时回调 finished）
        /// </summary>
        public void TradeRate(IList<Bill_order> orders, string content, TradeRateFinished finished)
        {
            _tradeRateService.TradeRateFinished -= finished;
            _tradeRateService.TradeRateFinished += finished;
            _tradeRateService.TradeRate(orders, AppraiseLevelEnum.good, content);
        }

        /// <summary>
        /// 添加发货人；设为默认时它成为唯一的默认发货人
        /// </summary>
        public void AddSender(Bill_deliveryAddress address)
        {
            address.Modifytime = DateTime.Now;
            _manageDeleveryService.UpdateOrInsertDeliveryAddresses(address);
            if (address.Isdefault)
            {
                _manageDeleveryService.SetDefult(_manageDeleveryService.GetBillDeliveryAddressesList().Max(a => a.Id));
            }
        }

        /// <summary>
        /// 删除网店（0 为全部网店）下单时间早于 time 的订单（后台线程，结束时回调 finished）；返回要删除的订单数
        /// </summary>
        public int DeleteOrdersBefore(DateTime time, int shopId, DeleteFinished finished)
        {
            IList<Bill_order> orders = _deleteOrderListService.GetOrderList(time.ToString("yyyy-MM-dd HH:mm:ss"), shopId);
            _deleteOrderListService.UpdateFinished -= finished;
            _deleteOrderListService.UpdateFinished += finished;
            _deleteOrderListService.DeleteOrderList(orders);
            return orders.Count;
        }

        /// <summary>
        /// 打印份数（发货单打印设置的 PrintCopies，拣货单按它打几联）
        /// </summary>
        public int GetPrintCopies()
        {
            return DataConvert.ToInt(_deleverBillSetCntService.ReadPrintCnt().printCopies);
        }

        public void SetPrintCopies(int copies)
        {
            LogisiticsBillPrintSettingDTO setting = _deleverBillSetCntService.ReadPrintCnt();
            setting.printCopies = copies.ToString();
            _deleverBillSetCntService.WritePrintCnt(setting);
        }

        /// <summary>
        /// 商品简称：选中订单的商品（及商家编码或名称相同的商品）都用这个简称，并记入商品简称表
        /// </summary>
        public void SetShortTitle(IList<Bill_order> orders, string shortTitle)
        {
            foreach (Bill_order order in orders)
            {
                foreach (Bill_orderProduct product in _orderListService.GetOrderProductListByOrderCode(order.Ordercode))
                {
                    product.Shorttitle = shortTitle;
                    _manageShortTitleService.Update(product, false);
                }
            }
        }

        /// <summary>
        /// 排序设置：可排序的列，保存后订单列表按该列升序或降序排列
        /// </summary>
        public IList<Bill_column> GetSortColumns()
        {
            return _sortSettingService.GetAllColumn();
        }

        public void SaveSort(string columnCode, bool descending)
        {
            _sortSettingService.SaveColumns(columnCode, descending ? "DESC" : "ASC");
        }
    }
}
