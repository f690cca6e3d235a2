// IToolPresenter: the interface of the tool's ToolPresenter, which ToolView and the order list view call (no part of this tool holds it).
using System.Collections.Generic;
using System.Data;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.DbEntity.ViewEntity;
using jalrero.CCJOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.CCJOrderPrint.IPresenter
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
        IList<string> GetPrinters();
        IList<Sys_shipTemplate> GetShipTemplates();
        void SendItem(IList<Bill_order> orders, int logisticsCompanyId, string logisticsNo, SendItemFinished finished);
        void EditSellerNote(IList<Bill_order> orders, string note, int flag, UpdateFinished finished);
        DataTable GetExportOrderTable(IList<int> orderIds);
        void DeleteOrders(IList<int> orderIds);
        void AbandonOrders(IList<int> orderIds, bool abandon);
        void PrintDelivery(IList<Bill_order> orders, string printer, string tempName, bool isPreview);
        void PrintGoods(IList<Bill_order> orders, string printer, bool isPreview);
        string PrintLogistics(IList<Bill_order> orders, Sys_shipTemplate shipTemplate, string printer, bool isPreview);
        Bill_deliveryAddress SetDefaultSaler(IList<Bill_order> orders);
        void TradeRate(IList<Bill_order> orders, string content, TradeRateFinished finished);
        void AddSender(Bill_deliveryAddress address);
        int GetPrintCopies();
        IList<Bill_column> GetSortColumns();
        void SaveSort(string columnCode, bool descending);
        void SetShortTitle(IList<Bill_order> orders, string shortTitle);
        void SetPrintCopies(int copies);
        int DeleteOrdersBefore(System.DateTime time, int shopId, DeleteFinished finished);
    }
}
