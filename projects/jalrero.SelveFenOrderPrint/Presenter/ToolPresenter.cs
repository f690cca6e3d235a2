// ToolPresenter: the start of the Weidian order tool (no part of this tool holds it, nor any view or presenter of it), after the Zhe800 and Weimob
// tools' ToolPresenter: it opens the tool's SQLite database DB/nsdata.db beside the assembly (CommonData, its tables from DB/weidianorder.sql)
// and the order modules' data, upgrades it through its ToolService (the order's columns and indexes, the waybill-count table, the list's
// and the export's added fields, the express-slip templates' base data in the background), then shows the plain order list view (OrderListView) and serves it through the tool's services (part 138): the
// Weidian shops (sys 18) and the list (OrderListService), the download (DownloadOfOrderDetailService), courier and waybill
// (BatchEditPrintInfoService), the ship (BatchSendItemService), the seller's note (BatchEditSellerNoteService), the default sender
// (ChooseSalerService), the delivery note (OrdersPrintDeliveryService on the order modules' templates, InvoiceTmpService, PrintSetService), the
// bill of loading (BillOfLoadingService), the export and its fields (ExportOrderService), the sort (BillOrderSortSettingService), delete, void and recover, the history delete
// (BatchDeleteOrderListService) and the buyer-message setting (BuyerMessageService).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.SelveFenOrderPrint.Common;
using jalrero.SelveFenOrderPrint.DbEntity;
using jalrero.SelveFenOrderPrint.DbEntity.ViewEntity;
using jalrero.SelveFenOrderPrint.IPresenter;
using jalrero.SelveFenOrderPrint.IService;
using jalrero.SelveFenOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.SelveFenOrderPrint.Presenter
{
    public class ToolPresenter : IToolPresenter, IPresenterBase
    {
        /// <summary>微店的平台编号（sys_sysInfo 18）</summary>
        private const int WeidianSysId = 18;

        private readonly IOrderListService _orderListService;
        private readonly IDownloadOfOrderDetailService _downloadService;
        private readonly IBatchEditPrintInfoService _printInfoService;
        private readonly IBatchSendItemService _sendItemService;
        private readonly IBatchEditSellerNoteService _sellerNoteService;
        private readonly IChooseSalerService _chooseSalerService;
        private readonly IOrdersPrintDeliveryService _printDeliveryService;
        private readonly IInvoiceTemService _invoiceTmpService;
        private readonly IPrintSetService _printSetService;
        private readonly IBillOfLoadingService _billOfLoadingService;
        private readonly IExportOrderService _exportOrderService;
        private readonly IBatchDeleteOrderService _deleteOrderService;
        private readonly IBatchDeleteOrderListService _deleteOrderListService;
        private readonly IBuyerMessageService _buyerMessageService;
        private readonly IToolService _toolService;
        private readonly IBillOrderSortSettingService _sortSettingService;
        private ToolViewBase _toolView;
        private OrderListView _orderListView;

        public ToolPresenter(IOrderListService orderListService, IDownloadOfOrderDetailService downloadService, IBatchEditPrintInfoService printInfoService,
            IBatchSendItemService sendItemService, IBatchEditSellerNoteService sellerNoteService, IChooseSalerService chooseSalerService,
            IOrdersPrintDeliveryService printDeliveryService, IInvoiceTemService invoiceTmpService, IPrintSetService printSetService,
            IBillOfLoadingService billOfLoadingService, IExportOrderService exportOrderService, IBatchDeleteOrderService deleteOrderService,
            IBatchDeleteOrderListService deleteOrderListService, IBuyerMessageService buyerMessageService, IToolService toolService,
            IBillOrderSortSettingService sortSettingService)
        {
            _orderListService = orderListService;
            _downloadService = downloadService;
            _printInfoService = printInfoService;
            _sendItemService = sendItemService;
            _sellerNoteService = sellerNoteService;
            _chooseSalerService = chooseSalerService;
            _printDeliveryService = printDeliveryService;
            _invoiceTmpService = invoiceTmpService;
            _printSetService = printSetService;
            _billOfLoadingService = billOfLoadingService;
            _exportOrderService = exportOrderService;
            _deleteOrderService = deleteOrderService;
            _deleteOrderListService = deleteOrderListService;
            _buyerMessageService = buyerMessageService;
            _toolService = toolService;
            _sortSettingService = sortSettingService;
            _sendItemService.SendItemFinished += states => JobFinished("发货完成：成功" + states.Count(s => s.Success) + "条，失败" + states.Count(s => !s.Success) + "条。" +
                string.Join("；", states.Where(s => !s.Success).Select(s => s.Errors).ToArray()));
            _sellerNoteService.UpdateFinished += () => JobFinished("卖家备注已保存。");
            _deleteOrderListService.UpdateFinished += (count, info) => JobFinished(info);
        }

        /// <summary>
        /// 后台任务结束：刷新列表，显示结果
        /// </summary>
        private void JobFinished(string message)
        {
            if (_orderListView != null)
            {
                _orderListView.ShowJobMessage(message);
            }
        }

        /// <summary>
        /// 加载工具时执行的操作：工具数据库与订单模块的数据，升级工具数据库，需要更新物流公司与地区数据
        /// </summary>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            _toolView = toolView;
            string dbFile = Path.Combine(Path.Combine(Path.GetDirectoryName(typeof(ToolPresenter).Assembly.Location), "DB"), "nsdata.db");
            CommonData.Initial(toolView, "Data Source=" + dbFile + ";Pooling=true;FailIfMissing=false");
            Jalrero.OrderCommon.Common.CommonData.Initial("ORDERCOMMON");
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.LogisticsCompany);
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.AreaData);
            _toolService.updateBaseDate10017();
            _toolService.UpdateSqlofOrder();
            _toolService.UpdateSqlofLogisticsNoCount();
            _toolService.updateBaseDate10009();
            _toolService.updateBaseDate10010();
            _toolService.InsertColumnPrintCount();
            _toolService.InsertPrintCount();
            _toolService.InsertOrderFiled();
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

        public IList<BeanWithImg> GetShop()
        {
            return _orderListService.GetShop();
        }

        /// <summary>
        /// 添加微店网店（外壳程序的网店设置）
        /// </summary>
        public bool CreateNewShop()
        {
            return ToolServer.ShopData.AddNewShopBySys(WeidianSysId);
        }

        /// <summary>
        /// 网店的订单（第一页），订单状态见 OrderListService（0 全部, 1 待发货, 2 已发货, 3 已放弃, 4 已完成, 5 退款中）
        /// </summary>
        public IList<Bill_order> GetOrderList(int shopId, int orderState, string keyWord)
        {
            return _orderListService.GetOrderListColumnAndData(shopId, orderState, 0, keyWord, 0, 0, 0, 0, 1, 0, 0).billOrderList;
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
            return _downloadService.Download(orderConditionEntity);
        }

        public IList<Bean> GetAllExpressCompany()
        {
            return _orderListService.GetAllExpressCompany();
        }

        /// <summary>
        /// 打印信息：订单的物流公司和运单号；运单号为数字时每个订单依次加一
        /// </summary>
        public void SetPrintInfo(IList<int> orderIds, int companyId, string companyName, string logisticsNo)
        {
            Dictionary<int, string> dicInfo;
            IList<Bill_order> orders = _printInfoService.GetBillOrders(orderIds, out dicInfo) ?? new List<Bill_order>();
            long number;
            bool numbered = long.TryParse(logisticsNo, out number);
            for (int i = 0; i < orders.Count; i++)
            {
                orders[i].Logisticscompanyid = companyId;
                orders[i].Logisticscompany = companyName;
                orders[i].Logisticsno = numbered ? (number + i).ToString().PadLeft(logisticsNo.Length, '0') : logisticsNo;
                orders[i].Modifytime = DateTime.Now;
            }
            _printInfoService.UpdateBill(orders);
        }

        /// <summary>
        /// 发货（后台进行，结束时列表显示结果）
        /// </summary>
        public void SendItem(IList<int> orderIds)
        {
            _sendItemService.SendItem(_sendItemService.GetNeedSendItemOrderList(orderIds));
        }

        /// <summary>
        /// 卖家备注与旗帜（后台保存，结束时列表刷新）
        /// </summary>
        public void SetSellerNote(IList<int> orderIds, string note, int flag)
        {
            IList<Bill_order> orders = _sellerNoteService.GetBillOrders(orderIds);
            foreach (Bill_order order in orders)
            {
                order.Orderremark = note;
                order.Orderremarkflag = flag;
                order.Modifytime = DateTime.Now;
            }
            _sellerNoteService.Update(orders);
        }

        /// <summary>
        /// 订单的发货人设为默认发货人并保存；没有默认发货人时返回 null，订单不改
        /// </summary>
        public Bill_deliveryAddress SetDefaultSaler(IList<int> orderIds)
        {
            Bill_deliveryAddress address = _chooseSalerService.GetDefaultAddress();
            if (address == null)
            {
                return null;
            }
            IList<Bill_order> orders = _orderListService.GetOrderListByIds(orderIds);
            foreach (Bill_order order in orders)
            {
                order.Deliveryaddressid = address.Id;
                order.Deliveryaddress = address.Province + address.City + address.District + address.Streetaddress;
            }
            _chooseSalerService.SaveOrder(orders);
            return address;
        }

        public IList<Sys_invoiceTmp> GetInvoiceTemplates()
        {
            return _invoiceTmpService.GetAllInvoiceTem();
        }

        public IList<string> GetPrinters()
        {
            return _printSetService.GetCurrentPrinters();
        }

        /// <summary>
        /// 打印设置中记下的发货单打印机
        /// </summary>
        public string GetDeliveryPrinter()
        {
            Bill_printSet printSet = _printSetService.GetPrintSet();
            return printSet != null ? printSet.Invoicetmpprinter : null;
        }

        /// <summary>
        /// 打印（或预览）发货单：每个订单一张，用所选模板和打印机；打印后订单记为发货单已打印，打印机记入打印设置
        /// </summary>
        public void PrintDelivery(IList<int> orderIds, string templateName, string printer, bool isPreview)
        {
            Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList = new Dictionary<string, IList<Bill_order>>();
            foreach (Bill_order order in _orderListService.GetOrderListByIds(orderIds))
            {
                dicPrintNoAndOrderList[order.Ordercode] = new List<Bill_order> { order };
            }
            if (isPreview)
            {
                _printDeliveryService.DeliveryPrintedView(dicPrintNoAndOrderList, printer, templateName);
                return;
            }
            _printDeliveryService.DeliveryPrinted(dicPrintNoAndOrderList, printer, templateName);
            _orderListService.SetLogistiscOrDeliveryPrintState(orderIds, true, false);
            Bill_printSet printSet = _printSetService.GetPrintSet() ?? new Bill_printSet();
            printSet.Invoicetmpprinter = printer;
            _printSetService.SavePrintSet(printSet);
        }

        public IList<Bill_orderProduct> GetBillOfLoading(IList<int> orderIds)
        {
            return _billOfLoadingService.GetBillProdect(_orderListService.GetOrderListByIds(orderIds));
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
        /// 作废（放弃）订单，或恢复作废的订单
        /// </summary>
        public void AbandonOrders(IList<int> orderIds, bool recover)
        {
            if (recover)
            {
                _orderListService.RecoveryOrder(orderIds);
            }
            else
            {
                _orderListService.AbandonOrder(orderIds);
            }
        }

        /// <summary>
        /// 删除历史订单：网店（0为全部）在该时间前下单的订单（后台删除）。返回要删除的订单数
        /// </summary>
        public int DeleteHistoryOrders(DateTime before, int shopId)
        {
            IList<Bill_order> orders = _deleteOrderListService.GetOrderList(before.ToString("yyyy-MM-dd HH:mm:ss"), shopId);
            if (orders.Count > 0)
            {
                _deleteOrderListService.DeleteOrderList(orders);
            }
            return orders.Count;
        }

        public void SetBuyerMessage(bool showMessage)
        {
            _buyerMessageService.SetBuyerMessage(showMessage);
        }

        /// <summary>
        /// 排序设置：可排序的列、选中的列（代码与名称）、排序方式
        /// </summary>
        public IList<Bill_column> GetAllColumn()
        {
            return _sortSettingService.GetAllColumn();
        }

        public Dictionary<string, string> GetSortColumn()
        {
            return _sortSettingService.GetSortColumn();
        }

        public string GetSortType()
        {
            return _sortSettingService.GetSortType();
        }

        public void SaveSort(string columns, string sortType)
        {
            _sortSettingService.SaveColumns(columns, sortType);
        }

        /// <summary>
        /// 导出字段设置
        /// </summary>
        public IList<Bill_exportField> GetAllExportField()
        {
            return _exportOrderService.GetAllExportField();
        }

        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            _exportOrderService.SaveExportField(hiddenFieldList, choosedFieldList);
        }
    }
}
