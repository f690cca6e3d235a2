// IToolPresenter: the interface of the tool's ToolPresenter, which ToolView and the order list view call (no part of this tool holds it).
using System.Collections.Generic;
using System.Data;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.SelveFenOrderPrint.DbEntity;
using jalrero.SelveFenOrderPrint.DbEntity.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.SelveFenOrderPrint.IPresenter
{
    public interface IToolPresenter
    {
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView);
        void OnOpenTool();
        void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView);
        IList<BeanWithImg> GetShop();
        bool CreateNewShop();
        IList<Bill_order> GetOrderList(int shopId, int orderState, string keyWord);
        DownloadMessage DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity);
        IList<Bean> GetAllExpressCompany();
        void SetPrintInfo(IList<int> orderIds, int companyId, string companyName, string logisticsNo);
        void SendItem(IList<int> orderIds);
        void SetSellerNote(IList<int> orderIds, string note, int flag);
        Bill_deliveryAddress SetDefaultSaler(IList<int> orderIds);
        IList<Sys_invoiceTmp> GetInvoiceTemplates();
        IList<string> GetPrinters();
        string GetDeliveryPrinter();
        void PrintDelivery(IList<int> orderIds, string templateName, string printer, bool isPreview);
        IList<Bill_orderProduct> GetBillOfLoading(IList<int> orderIds);
        DataTable GetExportOrderTable(IList<int> orderIds);
        void DeleteOrders(IList<int> orderIds);
        void AbandonOrders(IList<int> orderIds, bool recover);
        int DeleteHistoryOrders(System.DateTime before, int shopId);
        void SetBuyerMessage(bool showMessage);
        IList<Bill_column> GetAllColumn();
        Dictionary<string, string> GetSortColumn();
        string GetSortType();
        void SaveSort(string columns, string sortType);
        IList<Bill_exportField> GetAllExportField();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
    }
}
