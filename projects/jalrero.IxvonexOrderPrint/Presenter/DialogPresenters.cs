// The presenters of this tool's dialogs that the order list opens (no part of this tool holds them), written after the C2M and Kuaishou tools'
// (parts 230, 222) with the members their views and callers use: 下载订单, 发货, 导出, 发货人, 商品简称, 列设置, 批量评价.
using System;
using System.Collections.Generic;
using System.Data;
using jalrero.IxvonexOrderPrint.Common;
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.DbEntity.ViewEntity;
using jalrero.IxvonexOrderPrint.IDao;
using jalrero.IxvonexOrderPrint.IPresenter;
using jalrero.IxvonexOrderPrint.IService;
using jalrero.IxvonexOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.IxvonexOrderPrint.Presenter
{
    public class DownloadOfOrderDetailPrensenter : IDownloadOfOrderDetailPresenter, IPresenterBase
    {
        private readonly IDownloadOfOrderDetailService _downloadOfOrderDetailService;
        private DownloadOfOrderDetailView _view;

        public DownloadOfOrderDetailPrensenter(IDownloadOfOrderDetailService downloadOfOrderDetailService)
        {
            _downloadOfOrderDetailService = downloadOfOrderDetailService;
            _downloadOfOrderDetailService.ProgressChanged += (downloadedCount, sucCount, info) => _view.SetCurrentProgress(downloadedCount, info);
            _downloadOfOrderDetailService.DownloadEnded += (successCount, failCount) => _view.DownloadFinish(successCount, failCount);
        }

        /// <summary>
        /// 下载订单窗体
        /// </summary>
        public void Start()
        {
            _view = new DownloadOfOrderDetailView { Prensernter = this };
            _view.InitialView(_downloadOfOrderDetailService.GetShop());
            _view.ShowDialog();
        }

        /// <summary>
        /// 下载一个网店的订单：先取总数，没有订单时直接结束
        /// </summary>
        public void DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = orderConditionEntity.IsSearchByCode ? new DownloadMessage { IsOk = true, TotalResults = 1 } : _downloadOfOrderDetailService.GetOrderTotalResults(orderConditionEntity);
            if (!message.IsOk || message.TotalResults < 1)
            {
                _view.DownloadFinish(0, 0);
                return;
            }
            _view.InitialProgressBar("正在下载订单", DataConvert.ToInt(message.TotalResults));
            _downloadOfOrderDetailService.DownloadOrderDetail(orderConditionEntity);
        }

        public void Stop()
        {
            _downloadOfOrderDetailService.Stop();
        }

        /// <summary>
        /// 新建网店（阿里巴巴），之后刷新网店列表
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
        private readonly IBatchSendItemService _batchSendItemService;
        private readonly IShipTemplateService _shipTemplateService;
        private BatchSendItemView _view;

        public BatchSendItemPresenter(IBatchSendItemService batchSendItemService, IShipTemplateService shipTemplateService)
        {
            _batchSendItemService = batchSendItemService;
            _shipTemplateService = shipTemplateService;
            _batchSendItemService.SendItemProgressChanged += (curValue, progressInfo) => _view.SetProgress(curValue, progressInfo);
            _batchSendItemService.SendItemFinished += listSendState =>
            {
                _view.IsSendItem = false;
                _view.RefreshOrderView(listSendState);
            };
        }

        /// <summary>
        /// 批量发货窗体
        /// </summary>
        public void Start(int cannotSendCount, IList<Bill_order> orderList)
        {
            _view = new BatchSendItemView { Presenter = this };
            _view.BindView(cannotSendCount, orderList);
            _view.ShowDialog();
        }

        public void SendItem(IList<Bill_order> listOrder)
        {
            _view.InitialView("正在发货请稍候......", listOrder.Count);
            _view.IsSendItem = true;
            _batchSendItemService.SendItem(listOrder);
        }

        public void StopSend()
        {
            _view.IsSendItem = false;
            _batchSendItemService.Stop();
        }

        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            _batchSendItemService.UpdateBillOrder(billOrders);
        }

        /// <summary>
        /// 可选的物流公司（显示的快递公司）
        /// </summary>
        public DataTable GetShowShipCompnay()
        {
            return _shipTemplateService.GetShowShipCompnay();
        }

        public string GetOrderState(int state)
        {
            return _batchSendItemService.GetOrderState(state);
        }
    }

    public class ExportOrderPresenter : IExportOrderPresenter, IPresenterBase
    {
        private readonly IExportOrderService _exportOrderService;

        public ExportOrderPresenter(IExportOrderService exportOrderService)
        {
            _exportOrderService = exportOrderService;
        }

        public IList<int> ExportOrderIdList { get; set; }

        public void Start(IList<int> exportOrderIdList)
        {
            ExportOrderIdList = exportOrderIdList;
            new ExportOrderView { ExportOrderPresenter = this }.ShowDialog();
        }

        public DataTable GetExportOrderTable()
        {
            return _exportOrderService.GetExportOrderTable(ExportOrderIdList, true);
        }
    }

    public class ManageDeleveryPresenter : IManageDeleveryPresenter, IPresenterBase
    {
        private readonly IManageDeleveryService _manageDeleveryService;
        private ManageDeleveryView _view;

        public ManageDeleveryPresenter(IManageDeleveryService manageDeleveryService)
        {
            _manageDeleveryService = manageDeleveryService;
        }

        /// <summary>
        /// 发货人管理窗体
        /// </summary>
        public void Start()
        {
            _view = new ManageDeleveryView { Presenter = this };
            Refresh();
            _view.ShowDialog();
        }

        public void Refresh()
        {
            _view.BindView(_manageDeleveryService.GetBillDeliveryAddressesList());
        }

        public void Delete(int id)
        {
            _manageDeleveryService.Delete(id);
        }

        public void SetDefult(int id)
        {
            _manageDeleveryService.SetDefult(id);
        }

        public void OnUpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
        {
            _manageDeleveryService.UpdateOrInsertDeliveryAddresses(billDeliveryAddress);
        }

    }

    public class ManageShortTitlePresenter : IManageShortTitlePresenter, IPresenterBase
    {
        private readonly IManageShortTitleService _manageShortTitleService;

        public ManageShortTitlePresenter(IManageShortTitleService manageShortTitleService)
        {
            _manageShortTitleService = manageShortTitleService;
        }

        /// <summary>
        /// 商品简称窗体
        /// </summary>
        public void Start()
        {
            ManageShortTitleView view = new ManageShortTitleView { Present = this };
            view.BindShop(ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { SysHelper.CurrSysId }));
            view.ShowDialog();
        }

        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop)
        {
            return _manageShortTitleService.GetBillOrderProducts(id, code, out dicShop);
        }

        public void Update(Bill_orderProduct product)
        {
            _manageShortTitleService.Update(product);
        }
    }

    public class ColumnShowsSetPresenter : IColumnShowsSetPresenter, IPresenterBase
    {
        private readonly IColumnShowsSetDao _columnShowsSetDao;

        public ColumnShowsSetPresenter(IColumnShowsSetDao columnShowsSetDao)
        {
            _columnShowsSetDao = columnShowsSetDao;
        }

        /// <summary>
        /// 列设置窗体：各订单列表（所有/待付款/待发货/已发货）显示哪些列、次序如何；保存后返回 true
        /// </summary>
        public bool Start()
        {
            ColumnShowsSetView view = new ColumnShowsSetView { Presenter = this };
            view.BindGrids(_columnShowsSetDao.GetBillGrids());
            return view.ShowDialog() == System.Windows.Forms.DialogResult.OK;
        }

        public IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns)
        {
            return _columnShowsSetDao.GetColumns(gridCode, out billGridColumns);
        }

        public void Save(IList<Bill_gridColumn> billGridColumns, string gridCode)
        {
            _columnShowsSetDao.InsertOrUpdateOrDelete(billGridColumns, gridCode);
        }
    }

    public class BatchTradeRatePresenter : IBatchTradeRatePresenter, IPresenterBase
    {
        private readonly IBatchTradeRateService _batchTradeRateService;
        private BatchTradeRateView _view;

        public BatchTradeRatePresenter(IBatchTradeRateService batchTradeRateService)
        {
            _batchTradeRateService = batchTradeRateService;
            _batchTradeRateService.TradeRateProgressChanged += (curValue, progressInfo) => _view.SetProgress(curValue, progressInfo);
            _batchTradeRateService.TradeRateFinished += listState =>
            {
                _view.IsRating = false;
                _view.RefreshOrderView(listState);
            };
        }

        /// <summary>
        /// 批量评价窗体
        /// </summary>
        public void Start(int cannotTradeRateCount, IList<int> orderIdList)
        {
            _view = new BatchTradeRateView { Presenter = this };
            _view.BindView(cannotTradeRateCount, _batchTradeRateService.GetListBatchTradeRateViewEntity(orderIdList));
            _view.ShowDialog();
        }

        public void TradeRate(IList<int> orderIdList, AppraiseLevelEnum level, string content)
        {
            _view.IsRating = true;
            _view.InitialView(orderIdList.Count);
            _batchTradeRateService.TradeRate(_batchTradeRateService.GetBillOrder(orderIdList), level, content);
        }

        public void Stop()
        {
            _batchTradeRateService.Stop();
        }
    }
}
