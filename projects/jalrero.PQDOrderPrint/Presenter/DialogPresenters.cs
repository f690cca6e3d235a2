// The presenters of the dialogs that this tool's order list opens (no part of this tool holds them), written after the Kuaishou tool's (part
// 222) with the members their views and callers use: 下载订单, 批量发货, 批量修改 (卖家备注与旗帜, 打印信息, 发货人), 导出订单, 发货人管理,
// 商品简称库, 列表显示设置, 排序, 打印设置.
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using jalrero.PQDOrderPrint.Common;
using jalrero.PQDOrderPrint.DbEntity;
using jalrero.PQDOrderPrint.DbEntity.Enum;
using jalrero.PQDOrderPrint.DbEntity.ViewEntity;
using jalrero.PQDOrderPrint.IDao;
using jalrero.PQDOrderPrint.IPresenter;
using jalrero.PQDOrderPrint.IService;
using jalrero.PQDOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.PQDOrderPrint.Presenter
{
    public class DownloadOfOrderDetailPrensenter : IDownloadOfOrderDetailPresenter, IPresenterBase
    {
        private readonly IDownloadBaseService _downloadService;
        private readonly IOrderListService _orderListService;
        private DownloadOfOrderDetailView _view;

        public DownloadOfOrderDetailPrensenter(IDownloadBaseService downloadService, IOrderListService orderListService)
        {
            _downloadService = downloadService;
            _orderListService = orderListService;
            _downloadService.ProgressChanged += (page, pageSize, downloadedCount, sucCount, info) => { if (_view != null) _view.SetCurrentProgress(info); };
        }

        /// <summary>
        /// 下载订单窗体
        /// </summary>
        public void Start()
        {
            _view = new DownloadOfOrderDetailView { Prensernter = this };
            _view.RefreshShop(_orderListService.GetShop());
            _view.ShowDialog();
            _view = null;
        }

        /// <summary>
        /// 下载一个网店的订单：按时间段时取数即下载各页，按订单编号时下载这些订单；之后服务的 Download 结束这次下载
        /// </summary>
        public DownloadMessage DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = _downloadService.GetOrderTotalResults(orderConditionEntity);
            if (message.IsOk && message.TotalResults > 0)
            {
                _downloadService.Download(orderConditionEntity);
            }
            return message;
        }

        public void Stop()
        {
            _downloadService.Stop();
        }

        /// <summary>
        /// 新建网店（拼趣多），之后刷新网店列表
        /// </summary>
        public void CreateNewShop()
        {
            if (ToolServer.ShopData.AddNewShopBySys(SysHelper.CurrSysId) && _view != null)
            {
                _view.RefreshShop(_orderListService.GetShop());
            }
        }
    }

    public class BatchSendItemPresenter : IBatchSendItemPresenter, IPresenterBase
    {
        private readonly IBatchSendItemService _batchSendItemService;
        private readonly IOrderListService _orderListService;
        private BatchSendItemView _view;

        public BatchSendItemPresenter(IBatchSendItemService batchSendItemService, IOrderListService orderListService)
        {
            _batchSendItemService = batchSendItemService;
            _orderListService = orderListService;
            _batchSendItemService.SendItemProgressChanged += (curValue, progressInfo) => _view.SetProgress(progressInfo);
            _batchSendItemService.SendItemFinished += listSendState => _view.RefreshOrderView(listSendState);
        }

        /// <summary>
        /// 批量发货窗体；没有可发货的订单时只提示
        /// </summary>
        public void Start(int cannotSendCount, IList<Bill_order> orderList)
        {
            if (orderList.Count == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("所选订单中没有待发货的订单（" + cannotSendCount + "个订单不能发货）", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            _view = new BatchSendItemView { Presenter = this };
            _view.BindView(cannotSendCount, orderList);
            _view.ShowDialog();
        }

        /// <summary>
        /// 保存每单的快递公司与运单号，再逐个发货
        /// </summary>
        public void SendItem(IList<Bill_order> listOrder)
        {
            _orderListService.UpdateOrders(listOrder);
            _batchSendItemService.SendItem(listOrder);
        }

        public void StopSend()
        {
            _batchSendItemService.Stop();
        }

        public IList<Bean> GetShipCompanies()
        {
            IList<Bean> companies = _orderListService.GetAllExpressCompany();
            companies.RemoveAt(0);
            return companies;
        }
    }

    public class BatchEditPresenter : IBatchEditPresenter, IPresenterBase
    {
        private readonly IOrderListService _orderListService;
        private readonly IManageDeleveryDao _manageDeleveryDao;

        public BatchEditPresenter(IOrderListService orderListService, IManageDeleveryDao manageDeleveryDao)
        {
            _orderListService = orderListService;
            _manageDeleveryDao = manageDeleveryDao;
        }

        public void StartSellerNote(IList<Bill_order> orders)
        {
            new BatchEditSellerNoteView(this, orders).ShowDialog();
        }

        public void StartPrintInfo(IList<Bill_order> orders)
        {
            new BatchEditPrintInfoView(this, orders).ShowDialog();
        }

        public void StartSalerInfo(IList<Bill_order> orders)
        {
            new BatchEditSalerInfoView(this, orders).ShowDialog();
        }

        /// <summary>
        /// 卖家备注与旗帜：追加时接在原备注之后（以 ; 分开），否则替换；只存在本地（拼趣多接口没有备注）
        /// </summary>
        public void SaveSellerNote(IList<Bill_order> orders, string note, int flag, bool append)
        {
            foreach (Bill_order order in orders)
            {
                order.Orderremark = append && !string.IsNullOrEmpty(order.Orderremark) ? order.Orderremark + ";" + note : note;
                order.Orderremarkflag = flag;
            }
            _orderListService.UpdateOrders(orders);
        }

        /// <summary>
        /// 打印信息：快递公司，起始运单号之后每单加 step（位数不变）
        /// </summary>
        public void SavePrintInfo(IList<Bill_order> orders, int companyId, string companyName, string firstLogisticsNo, int step)
        {
            string logisticsNo = firstLogisticsNo;
            foreach (Bill_order order in orders)
            {
                order.Logisticscompanyid = companyId;
                order.Logisticscompany = companyName;
                if (!string.IsNullOrEmpty(firstLogisticsNo))
                {
                    order.Logisticsno = logisticsNo;
                    logisticsNo = LogisticsNoHelper.Next(logisticsNo, step);
                }
            }
            _orderListService.UpdateOrders(orders);
        }

        public void SaveSalerInfo(IList<Bill_order> orders, int deliveryAddressId)
        {
            foreach (Bill_order order in orders)
            {
                order.Deliveryaddressid = deliveryAddressId;
            }
            _orderListService.UpdateOrders(orders);
        }

        public IList<Bean> GetShipCompanies()
        {
            IList<Bean> companies = _orderListService.GetAllExpressCompany();
            companies.RemoveAt(0);
            return companies;
        }

        public IList<Bill_deliveryAddress> GetDeliveryAddresses()
        {
            return _manageDeleveryDao.GetBillDeliveryAddressesList();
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
            return _exportOrderService.GetExportOrderTable(ExportOrderIdList);
        }

        /// <summary>
        /// 导出字段设置：勾选的字段导出
        /// </summary>
        public void SettintExportColumns()
        {
            IList<Bill_exportField> fields = _exportOrderService.GetExportFields();
            if (new ExportColumnSetView(fields).ShowDialog() == DialogResult.OK)
            {
                _exportOrderService.SaveExportFields(fields);
            }
        }
    }

    public class ManageDeleveryPresenter : IManageDeleveryPresenter, IPresenterBase
    {
        private readonly IManageDeleveryDao _manageDeleveryDao;
        private ManageDeleveryView _view;

        public ManageDeleveryPresenter(IManageDeleveryDao manageDeleveryDao)
        {
            _manageDeleveryDao = manageDeleveryDao;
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
            _view.BindView(_manageDeleveryDao.GetBillDeliveryAddressesList());
        }

        public void Delete(int id)
        {
            _manageDeleveryDao.Delete(id);
        }

        public void SetDefult(int id)
        {
            _manageDeleveryDao.SetDefult(id);
        }

        public void OnUpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
        {
            _manageDeleveryDao.UpdateOrInsertDeliveryAddresses(billDeliveryAddress);
        }
    }

    public class ManageShortTitlePresenter : IManageShortTitlePresenter, IPresenterBase
    {
        private readonly IManageShortTitleDao _manageShortTitleDao;
        private readonly IOrderListService _orderListService;

        public ManageShortTitlePresenter(IManageShortTitleDao manageShortTitleDao, IOrderListService orderListService)
        {
            _manageShortTitleDao = manageShortTitleDao;
            _orderListService = orderListService;
        }

        /// <summary>
        /// 商品简称库窗体：网店与关键字查出订单中的商品，编辑简称
        /// </summary>
        public void Start()
        {
            ManageShortTitleView view = new ManageShortTitleView { Present = this };
            view.BindShop(_orderListService.GetShop());
            view.ShowDialog();
        }

        public IList<Bill_orderProduct> GetBillOrderProducts(int shopId, string keyWord)
        {
            return _manageShortTitleDao.GetBillOrderProducts(shopId, keyWord);
        }

        public void Update(Bill_itemShortName shortName)
        {
            _orderListService.SaveProductShortName(shortName);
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
        /// 列表显示设置：各订单列表（所有/待付款/待发货/已发货）显示哪些列、次序如何；保存后返回 true
        /// </summary>
        public bool Start()
        {
            ColumnShowsSetView view = new ColumnShowsSetView { Presenter = this };
            view.BindGrids(_columnShowsSetDao.GetBillGrids());
            return view.ShowDialog() == DialogResult.OK;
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

    public class BillOrderSortSettingPresenter : IBillOrderSortSettingPresenter, IPresenterBase
    {
        private readonly IBillOrderSortSettingService _service;
        private BilllOrderSortSettingView _view;

        public BillOrderSortSettingPresenter(IBillOrderSortSettingService service)
        {
            _service = service;
        }

        public void Start()
        {
            _view = new BilllOrderSortSettingView { Presenter = this };
            _view.GetAndBind();
            _view.ShowDialog();
        }

        public void Dispose()
        {
            if (_view != null)
            {
                _view.Presenter = null;
                _view.Dispose();
                _view = null;
            }
        }

        /// <summary>
        /// 可用列（已选为排序的列除外）与已选的排序列（按次序）及排序方式
        /// </summary>
        public Dictionary<string, string> GetColumns(out IList<Bill_column> columnList, out string sortType)
        {
            Dictionary<string, string> sortColumns = _service.GetSortColumn();
            List<Bill_column> columns = new List<Bill_column>(_service.GetAllColumn());
            columns.RemoveAll(c => sortColumns.ContainsKey(c.Columncode));
            columnList = columns;
            sortType = _service.GetSortType();
            return sortColumns;
        }

        public void SaveColumns(string columns, string sortType)
        {
            _service.SaveColumns(columns, sortType);
        }
    }

    public class PrintSetPresenter : IPrintSetPresenter, IPresenterBase
    {
        private readonly IPrintSetDao _printSetDao;
        private readonly IManageDeleveryDao _manageDeleveryDao;

        public PrintSetPresenter(IPrintSetDao printSetDao, IManageDeleveryDao manageDeleveryDao)
        {
            _printSetDao = printSetDao;
            _manageDeleveryDao = manageDeleveryDao;
        }

        /// <summary>
        /// 打印设置：快递单与发货单的打印机、默认快递单与发货单模板、默认发货人
        /// </summary>
        public void Start()
        {
            IOrdersPrintPresenter print = ObjectGetter.GetPresenter<IOrdersPrintPresenter>();
            PrintSetView view = new PrintSetView { Presenter = this };
            view.InitalView(_printSetDao.GetPrintSet() ?? new Bill_printSet(), print.GetPrinters(), print.GetShipTemplates(), print.GetInvoiceTemplates(), print.GetDeliveryAddresses());
            view.ShowDialog();
        }

        /// <summary>
        /// 保存打印设置与默认发货人
        /// </summary>
        public void SavePrintSet(Bill_printSet entity, int defaultSenderId)
        {
            _printSetDao.SavePrintSet(entity);
            if (defaultSenderId > 0)
            {
                _manageDeleveryDao.SetDefult(defaultSenderId);
            }
        }
    }
}
