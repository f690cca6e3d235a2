// The presenters of this tool's dialogs that the order list opens (no part of this tool holds them), written after the 1688 tool's written
// ones (projects/jalrero.IxvonexOrderPrint, after the C2M and Kuaishou tools', parts 230, 222) with the members their views and callers use,
// over this tool's services: 下载订单 (DownloadOfOrderDetailService), 批量发货 (DDApiService, the Dangdang ship call), 打印信息
// (BatchEditPrintInfoService), 卖家备注 (BatchEditSellerNoteService), 发货人信息 (ChooseDiffPeopleService), 导出, 发货人管理, 商品简称,
// 列表显示设置, 删除历史订单, 提货单 (BillOfLoadingService).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using grproLib;
using jalrero.DDOrderPrint.Common;
using jalrero.DDOrderPrint.DbEntity;
using jalrero.DDOrderPrint.DbEntity.Enum;
using jalrero.DDOrderPrint.DbEntity.ViewEntity;
using jalrero.DDOrderPrint.IPresenter;
using jalrero.DDOrderPrint.IService;
using jalrero.DDOrderPrint.Service;
using jalrero.DDOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.DDOrderPrint.Presenter
{
    public class DownloadOfOrderDetailPresenter : IDownloadOfOrderDetailPresenter, IPresenterBase
    {
        private readonly IDownloadOfOrderDetailService _downloadOfOrderDetailService;
        private DownloadOfOrderDetailView _view;

        public DownloadOfOrderDetailPresenter(IDownloadOfOrderDetailService downloadOfOrderDetailService)
        {
            _downloadOfOrderDetailService = downloadOfOrderDetailService;
            _downloadOfOrderDetailService.ProgressChanged += (downloadedCount, sucCount, info) => { if (_view != null) _view.SetCurrentProgress(downloadedCount, info); };
            _downloadOfOrderDetailService.DownloadEnded += (successCount, failCount) => { if (_view != null) _view.DownloadFinish(successCount, failCount); };
        }

        /// <summary>
        /// 下载订单窗体
        /// </summary>
        public void Start()
        {
            using (_view = new DownloadOfOrderDetailView { Prensernter = this })
            {
                _view.InitialView(_downloadOfOrderDetailService.GetShop());
                _view.ShowDialog();
            }
            _view = null;
        }

        /// <summary>
        /// 下载一个网店的订单：先取总数，没有订单时直接结束；出错时显示错误
        /// </summary>
        public void DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = orderConditionEntity.IsSearchByCode ? new DownloadMessage { IsOk = true, TotalResults = 1 } : _downloadOfOrderDetailService.GetOrderTotalResults(orderConditionEntity);
            if (!message.IsOk || message.TotalResults < 1)
            {
                if (_view != null)
                {
                    _view.DownloadFinish(0, 0, message.IsOk ? string.Empty : message.ErrorMessage);
                }
                return;
            }
            if (_view != null)
            {
                _view.InitialProgressBar("正在下载订单", DataConvert.ToInt(message.TotalResults));
            }
            message = _downloadOfOrderDetailService.DownloadOrderDetail(orderConditionEntity);
            if (_view != null && message != null && !message.IsOk)
            {
                _view.DownloadFinish(0, 0, message.ErrorMessage);
            }
        }

        public void Stop()
        {
            _downloadOfOrderDetailService.Stop();
        }

        /// <summary>
        /// 新建网店（当当，外壳程序的网店设置），之后刷新网店列表
        /// </summary>
        public void CreateNewShop()
        {
            if (ToolServer.ShopData.AddNewShopBySys(new int[] { SysHelper.CurrSysId }))
            {
                _view.RefreshShop(_downloadOfOrderDetailService.GetShop());
            }
        }
    }

    public class BatchSendItemPresenter : IBatchSendItemPresenter, IPresenterBase
    {
        private readonly IOrderListService _orderListService;
        private readonly IShipTemplateService _shipTemplateService;
        private BatchSendItemView _view;

        public BatchSendItemPresenter(IOrderListService orderListService, IShipTemplateService shipTemplateService)
        {
            _orderListService = orderListService;
            _shipTemplateService = shipTemplateService;
        }

        /// <summary>
        /// 批量发货窗体
        /// </summary>
        public void Start(int cannotSendCount, IList<Bill_order> orderList)
        {
            using (_view = new BatchSendItemView { Presenter = this })
            {
                _view.BindView(cannotSendCount, orderList);
                _view.ShowDialog();
            }
        }

        /// <summary>
        /// 发货（在后台线程中）：逐单向当当发货（logisticType 1 快递，2 当当配送），成功的订单记为已发货并记下发货时间
        /// </summary>
        public void SendItem(IList<Bill_order> listOrder, int logisticType)
        {
            _view.InitialView("正在发货请稍候......", listOrder.Count);
            _view.IsSendItem = true;
            new Thread(() =>
            {
                List<SendItemStateEntity> states = Send(listOrder, logisticType, (i, info) => _view.SetProgress(i, info));
                _view.IsSendItem = false;
                _view.RefreshOrderView(states);
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 逐单发货：返回每单的结果
        /// </summary>
        public List<SendItemStateEntity> Send(IList<Bill_order> listOrder, int logisticType, Action<int, string> progress)
        {
            DDApiService ddApiService = new DDApiService(_orderListService);
            List<SendItemStateEntity> states = new List<SendItemStateEntity>();
            for (int i = 0; i < listOrder.Count; i++)
            {
                Bill_order order = listOrder[i];
                string error;
                try
                {
                    Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
                    error = shop == null ? "网店不存在" : ddApiService.DealItem(shop, order, logisticType);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("当当订单发货失败", ex);
                    error = ex.Message;
                }
                if (string.IsNullOrEmpty(error))
                {
                    order.State = (int)OrderStateEnum.Sent;
                    order.Deliverytime = DateTime.Now;
                    _orderListService.UpdateOrders(new List<Bill_order> { order });
                }
                states.Add(new SendItemStateEntity { orderId = order.Id, Success = string.IsNullOrEmpty(error), Errors = error });
                if (progress != null)
                {
                    progress(i + 1, "共" + listOrder.Count + "个订单，已发货" + (i + 1) + "个");
                }
            }
            return states;
        }

        /// <summary>
        /// 可选的物流公司（显示的快递公司）
        /// </summary>
        public DataTable GetShowShipCompnay()
        {
            return _shipTemplateService.GetShowShipCompnay();
        }
    }

    public class BatchEditSellerNotePresenter : IBatchEditSellerNotePresenter, IPresenterBase
    {
        private readonly IBatchEditSellerNoteService _service;
        private BatchEditSellerNoteView _view;

        public BatchEditSellerNotePresenter(IBatchEditSellerNoteService service)
        {
            _service = service;
            _service.CheckProgressChanged += (curValue, info) => { if (_view != null) _view.SetProgress(info); };
            _service.UpdateFinished += () => { if (_view != null) _view.UpdateFinish(); };
        }

        /// <summary>
        /// 批量修改卖家备注与旗帜
        /// </summary>
        public void Start(IList<int> orderIds)
        {
            Dictionary<int, string> dicInfo;
            IList<Bill_order> orders = _service.GetBillOrders(orderIds, out dicInfo) ?? new List<Bill_order>();
            using (_view = new BatchEditSellerNoteView { Presenter = this })
            {
                _view.BindView(orders, dicInfo);
                _view.ShowDialog();
            }
            _view = null;
        }

        public void Update(IList<Bill_order> billOrders)
        {
            _service.Update(billOrders);
        }

        public void Stop()
        {
            _service.Stop();
        }
    }

    public class BatchEditSalerInfoPresenter : IBatchEditSalerInfoPresenter, IPresenterBase
    {
        private readonly IChooseDiffPeopleService _chooseDiffPeopleService;
        private readonly IOrderListService _orderListService;

        public BatchEditSalerInfoPresenter(IChooseDiffPeopleService chooseDiffPeopleService, IOrderListService orderListService)
        {
            _chooseDiffPeopleService = chooseDiffPeopleService;
            _orderListService = orderListService;
        }

        /// <summary>
        /// 批量修改发货人信息：所有发货人中选一个（预选订单网店的默认发货人），可设为这些网店的默认发货人
        /// </summary>
        public void Start(IList<Bill_order> orders)
        {
            IList<Bill_deliveryAddress> addresses = Bill_deliveryAddress.TransDataTableToEntityList(_chooseDiffPeopleService.GetPeopleByShopId());
            Bill_deliveryAddress current = orders.Count > 0 ? _chooseDiffPeopleService.GetDefaultAddressByShopId(orders[0].Shopid) : null;
            using (BatchEditSalerInfoView view = new BatchEditSalerInfoView { Presenter = this })
            {
                view.BindView(orders, addresses, current);
                view.ShowDialog();
            }
        }

        /// <summary>
        /// 订单记下发货人；asShopDefault 时设为订单网店的默认发货人
        /// </summary>
        public void Save(IList<Bill_order> orders, Bill_deliveryAddress address, bool asShopDefault)
        {
            string people = (address.Contact + " " + address.Province + address.City + address.District + address.Streetaddress).Trim();
            foreach (Bill_order order in orders)
            {
                order.Deliveryaddressid = address.Id;
                order.Deliveryaddress = people;
            }
            _orderListService.UpdateOrders(orders);
            if (asShopDefault)
            {
                foreach (Sys_shop shop in _orderListService.GetAllShop().Where(s => orders.Any(o => o.Shopid == s.Id)))
                {
                    _chooseDiffPeopleService.UpdateShopDefault(new Sys_ShopDefault { Shopid = shop.Id, Shopname = shop.Name, deliveryAddressId = address.Id, Peopleinfo = people, Modifytime = DateTime.Now });
                }
            }
        }
    }

    public class ExportOrderPresenter : IExportOrderPresenter, IPresenterBase
    {
        private readonly IOrderListService _orderListService;

        public ExportOrderPresenter(IOrderListService orderListService)
        {
            _orderListService = orderListService;
        }

        public IList<int> ExportOrderIdList { get; set; }

        public void Start(IList<int> exportOrderIdList)
        {
            ExportOrderIdList = exportOrderIdList;
            using (ExportOrderView view = new ExportOrderView { ExportOrderPresenter = this })
            {
                view.ShowDialog();
            }
        }

        public DataTable GetExportOrderTable()
        {
            return _orderListService.GetExportOrderTable(ExportOrderIdList);
        }
    }

    public class ManageDeleveryPresenter : IManageDeleveryPresenter, IPresenterBase
    {
        private readonly IOrderListService _orderListService;
        private ManageDeleveryView _view;

        public ManageDeleveryPresenter(IOrderListService orderListService)
        {
            _orderListService = orderListService;
        }

        /// <summary>
        /// 发货人管理窗体
        /// </summary>
        public void Start()
        {
            using (_view = new ManageDeleveryView { Presenter = this })
            {
                Refresh();
                _view.ShowDialog();
            }
        }

        public void Refresh()
        {
            _view.BindView(_orderListService.GetDeliveryAddresses());
        }

        public void Delete(int id)
        {
            _orderListService.DeleteDeliveryAddress(id);
        }

        public void SetDefult(int id)
        {
            _orderListService.SetDefaultDeliveryAddress(id);
        }

        public void OnUpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
        {
            _orderListService.SaveDeliveryAddress(billDeliveryAddress);
        }
    }

    public class ManageShortTitlePresenter : IManageShortTitlePresenter, IPresenterBase
    {
        private readonly IOrderListService _orderListService;

        public ManageShortTitlePresenter(IOrderListService orderListService)
        {
            _orderListService = orderListService;
        }

        /// <summary>
        /// 商品简称库窗体
        /// </summary>
        public void Start()
        {
            using (ManageShortTitleView view = new ManageShortTitleView { Present = this })
            {
                view.BindShop(ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { SysHelper.CurrSysId }));
                view.ShowDialog();
            }
        }

        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop)
        {
            return _orderListService.GetBillOrderProducts(id, code, out dicShop);
        }

        public void Update(Bill_orderProduct product)
        {
            _orderListService.SaveProductDetail(product);
        }
    }

    public class ColumnShowsSetPresenter : IColumnShowsSetPresenter, IPresenterBase
    {
        private readonly IOrderListService _orderListService;

        public ColumnShowsSetPresenter(IOrderListService orderListService)
        {
            _orderListService = orderListService;
        }

        /// <summary>
        /// 列表显示设置：各订单列表显示哪些列、次序如何；保存后返回 true
        /// </summary>
        public bool Start()
        {
            using (ColumnShowsSetView view = new ColumnShowsSetView { Presenter = this })
            {
                view.BindGrids(_orderListService.GetBillGrids());
                return view.ShowDialog() == DialogResult.OK;
            }
        }

        public IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns)
        {
            return _orderListService.GetColumns(gridCode, out billGridColumns);
        }

        public void Save(IList<Bill_gridColumn> billGridColumns, string gridCode)
        {
            _orderListService.SaveGridColumns(billGridColumns, gridCode);
        }
    }

    public class BatchDeleteOrderListPresenter : IBatchDeleteOrderListPresenter, IPresenterBase
    {
        private readonly IOrderListService _orderListService;

        public BatchDeleteOrderListPresenter(IOrderListService orderListService)
        {
            _orderListService = orderListService;
        }

        /// <summary>
        /// 删除历史订单：某网店（或全部网店）在某时间以前下单的订单；删除了订单时返回 true
        /// </summary>
        public bool Start()
        {
            using (BatchDeleteOrderListView view = new BatchDeleteOrderListView { Presenter = this })
            {
                view.BindShop(_orderListService.GetShop());
                return view.ShowDialog() == DialogResult.OK;
            }
        }

        public int Delete(DateTime time, int shopId)
        {
            int count = _orderListService.DeleteOrdersBefore(time, shopId);
            Log.WriteLog("当当平台：删除历史订单（" + time.ToString("yyyy-MM-dd HH:mm:ss") + "以前），共" + count + "个");
            return count;
        }
    }

    public class BillOfLoadingPresenter : IBillOfLoadingPresenter, IPresenterBase
    {
        private readonly IBillOfLoadingService _billOfLoadingService;
        private readonly IPrintSetService _printSetService;
        private readonly IOrderListService _orderListService;
        private readonly IPrintDeleverBaseService _printDeleverBaseService;

        public BillOfLoadingPresenter(IBillOfLoadingService billOfLoadingService, IPrintSetService printSetService, IOrderListService orderListService, IPrintDeleverBaseService printDeleverBaseService)
        {
            _billOfLoadingService = billOfLoadingService;
            _printSetService = printSetService;
            _orderListService = orderListService;
            _printDeleverBaseService = printDeleverBaseService;
        }

        /// <summary>
        /// 打印提货单：所选订单的商品（同名同属性的合计数量），选打印机后打印或预览
        /// </summary>
        public void Start(IList<Bill_order> selectedOrders)
        {
            using (BillOfLoadingView view = new BillOfLoadingView { Presenter = this })
            {
                Bill_printSet printSet = _printSetService.GetPrintSet();
                view.BindView(selectedOrders, _billOfLoadingService.GetBillProdect(selectedOrders), _printSetService.GetCurrentPrinters(), printSet == null ? null : printSet.Invoicetmpprinter);
                view.ShowDialog();
            }
        }

        /// <summary>
        /// 提货单的模板为订单模块的"提货单"（Tool/ORDERCOMMON/Report/提货单.grf）：每个商品一行；打印后订单记为提货单已打印
        /// </summary>
        public void Print(IList<Bill_order> selectedOrders, string printer, bool isView)
        {
            DataTable table = new DataTable();
            foreach (string column in new[] { "productName", "productSellProperty", "outerCode", "nums", "orderCodes", "orderCount", "printTime" })
            {
                table.Columns.Add(column);
            }
            Dictionary<int, string> codes = selectedOrders.ToDictionary(o => o.Id, o => o.Ordercode);
            foreach (Bill_orderProduct product in _billOfLoadingService.GetBillProdect(selectedOrders))
            {
                string orderCodes = string.Join(",", DataConvert.ToString(product.Ids).Split(',').Select(id => codes.ContainsKey(DataConvert.ToInt(id)) ? codes[DataConvert.ToInt(id)] : id).ToArray());
                table.Rows.Add(product.Productname, product.Productsellproperty, product.Outercode, product.Nums, orderCodes, selectedOrders.Count, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            GridppReport report = new GridppReport();
            report.FetchRecord += () => GridReportUtil.FillRecordToReport(report, table.DefaultView);
            if (isView)
            {
                _printDeleverBaseService.PrintView(report, printer, "提货单");
                return;
            }
            _printDeleverBaseService.Print(report, printer, "提货单");
            foreach (Bill_order order in selectedOrders)
            {
                order.IsBillOfLoadingPrinted = 1;
            }
            _orderListService.UpdateOrders(selectedOrders);
        }
    }
}
