// OrderListPresenter: the presenter of the tool's order list (no part of this tool holds it), written after the Kuaishou tool's (part 222) with
// the members this list and its callers use: the own-platform shops (sysId 46) with 添加网店, the list by its conditions with the columns
// 列表字段设置 keeps, the download, the seller note and flag, the ship (发货), export, the history delete, the print dialogs and the settings
// dialogs, each through the tool's services and presenters.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.ZZPTOrderPrint.Common;
using jalrero.ZZPTOrderPrint.DbEntity;
using jalrero.ZZPTOrderPrint.DbEntity.ViewEntity;
using jalrero.ZZPTOrderPrint.IPresenter;
using jalrero.ZZPTOrderPrint.IService;
using jalrero.ZZPTOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.ZZPTOrderPrint.Presenter
{
    public class OrderListPresenter : IOrderListPresenter
    {
        private readonly IOrderListService _orderListService;
        private readonly IDownloadOfOrderDetailService _downloadService;
        private readonly IColumnShowsSetService _columnShowsSetService;
        private OrderListView _orderListView;
        private IOrdersPrintPresenter _ordersPrintPresenter;

        public OrderListPresenter(IOrderListService orderListService, IDownloadOfOrderDetailService downloadService, IColumnShowsSetService columnShowsSetService)
        {
            _orderListService = orderListService;
            _downloadService = downloadService;
            _columnShowsSetService = columnShowsSetService;
        }

        public OrderListView View
        {
            get
            {
                if (_orderListView == null)
                {
                    _orderListView = new OrderListView();
                    _orderListView.OrderListPresenter = this;
                }
                return _orderListView;
            }
        }

        public IOrdersPrintPresenter OrdersPrintPresenter
        {
            get { return _ordersPrintPresenter ?? (_ordersPrintPresenter = ObjectGetter.GetPresenter<IOrdersPrintPresenter>()); }
        }

        /// <summary>
        /// 显示订单列表（待发货订单）
        /// </summary>
        public void Start()
        {
            CommonData.ToolView.DisplayView(View);
            View.InitView();
        }

        public void Dispose()
        {
            if (_orderListView != null)
            {
                _orderListView.Parent = null;
                _orderListView.Dispose();
                _orderListView = null;
            }
        }

        /// <summary>
        /// 自主平台网店（第一项为全部网店，值为0）
        /// </summary>
        public IList<BeanWithImg> GetAllShopWithImage()
        {
            return _downloadService.GetShop();
        }

        /// <summary>
        /// 添加网店（外壳程序的网店设置）
        /// </summary>
        public bool CreatNewShop()
        {
            return ToolServer.ShopData.AddNewShopBySys(SysHelper.CurrSysId);
        }

        public IList<Bill_grid> GetBillGrids()
        {
            return _columnShowsSetService.GetBillGrids();
        }

        public IList<Bill_gridColumn> GetGridColumns(string gridCode)
        {
            IList<Bill_gridColumn> gridColumns;
            _columnShowsSetService.GetColumns(gridCode, out gridColumns);
            return gridColumns;
        }

        public IList<Bill_order> SearchColumnsAndData(OrderListSearchConditionEntity searchEntity)
        {
            return _orderListService.GetOrderList(searchEntity);
        }

        /// <summary>
        /// 下载订单（下载服务按条件下载并保存）
        /// </summary>
        public DownloadMessage DownloadOrder(OrderConditionEntity orderConditionEntity)
        {
            return _downloadService.Download(orderConditionEntity);
        }

        public bool SaveProductShortName(Bill_itemShortName orderProductShrtName, bool isRefresh)
        {
            bool result = _orderListService.SaveProductShortName(orderProductShrtName);
            if (isRefresh && _orderListView != null)
            {
                _orderListView.SearchData();
            }
            return result;
        }

        /// <summary>
        /// 卖家备注与旗帜（只存在本工具的订单里）
        /// </summary>
        public void OnBatchEditSellerNote(IList<int> codeList, string orderRemark, int orderRemarkFlag)
        {
            _orderListService.SaveSellerNote(codeList, orderRemark, orderRemarkFlag);
            View.SearchData();
        }

        /// <summary>
        /// 发货：所选的待发货订单逐个回传平台，完成后提示结果并刷新列表
        /// </summary>
        public void OnBatchSendItem(int cannotSendCount, IList<Bill_order> orderList)
        {
            if (orderList.Count == 0)
            {
                XtraMessageBox.Show("所选订单中没有可以发货的订单（" + cannotSendCount + "个订单不是待发货订单）。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IBatchSendItemService sendItemService = ObjectGetter.GetService<IBatchSendItemService>();
            sendItemService.SendItemFinished += delegate(List<SendItemStateEntity> listSendState)
            {
                string failed = string.Join("\r\n", listSendState.Where(s => !s.Success).Select(s => orderList.First(o => o.Id == s.orderId).Ordercode + "：" + s.Errors));
                string message = "成功发货" + listSendState.Count(s => s.Success) + "个订单" + (cannotSendCount > 0 ? "，" + cannotSendCount + "个订单不是待发货订单" : string.Empty) + "。";
                View.SearchData();
                XtraMessageBox.Show(failed.Length > 0 ? message + "\r\n发货失败：\r\n" + failed : message, "发货", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            };
            sendItemService.SendItem(sendItemService.GetNeedSendItemOrderList(orderList.Select(o => o.Id).ToList()));
        }

        public void ShowExportView(IList<int> exportOrderIdList)
        {
            IExportOrderPresenter exportOrderPresenter = ObjectGetter.GetPresenter<IExportOrderPresenter>();
            exportOrderPresenter.ExportOrderIdList = exportOrderIdList;
            exportOrderPresenter.Start();
        }

        public void OnBatchDeleteOrderList(int shopid)
        {
            IBatchDeleteOrderListPresenter presenter = ObjectGetter.GetPresenter<IBatchDeleteOrderListPresenter>();
            presenter.Start(shopid);
            presenter.Dispose();
            View.SearchData();
        }

        public DialogResult OnColumnShowSetting()
        {
            IColumnShowsSetPresenter presenter = ObjectGetter.GetPresenter<IColumnShowsSetPresenter>();
            DialogResult result = presenter.Start();
            presenter.Dispose();
            return result;
        }

        public void SetBillOrderSort()
        {
            IBillOrderSortSettingPresenter presenter = ObjectGetter.GetPresenter<IBillOrderSortSettingPresenter>();
            presenter.Start();
            presenter.Dispose();
            View.SearchData();
        }

        public void OnInvoiceTmpManage()
        {
            ObjectGetter.GetPresenter<IInvoiceTemplateManagePresenter>().Start();
        }

        public void OnManageShortTitle()
        {
            IManageShortTitlePresenter presenter = ObjectGetter.GetPresenter<IManageShortTitlePresenter>();
            presenter.Start();
            presenter.Dispose();
        }

        public void OnEditMerchantCode()
        {
            ObjectGetter.GetPresenter<IEditMerchantCodePresenter>().Start();
        }

        public IList<Sys_invoiceTmp> GetAllInvoiceTem()
        {
            return OrdersPrintPresenter.GetAllInvoiceTem();
        }

        public IList<string> GetPrinters()
        {
            return OrdersPrintPresenter.GetPrinters();
        }

        public void PrintDelivery(IList<Bill_order> selectedOrders, string printer, string invoiceTmpName, bool isView)
        {
            OrdersPrintPresenter.DeliveryPrinted(selectedOrders, false, printer, invoiceTmpName, isView);
            View.SearchData();
        }

        public void PrintLogistics(IList<Bill_order> selectedOrders)
        {
            OrdersPrintPresenter.StartLogisticsSingleView(selectedOrders);
            View.SearchData();
        }

        public void PrintDeliveryAndLogistics(IList<Bill_order> selectedOrders)
        {
            OrdersPrintPresenter.StartDeliveryAndLogisticsSingleView(selectedOrders);
            View.SearchData();
        }
    }
}
