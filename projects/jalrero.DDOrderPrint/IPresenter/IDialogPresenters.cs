// The presenter interfaces of the dialogs that this tool's order list opens and of its start (no part of this tool holds them), written from
// their implementers here and the views and presenters that call them.
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;
using jalrero.DDOrderPrint.DbEntity;
using jalrero.DDOrderPrint.DbEntity.ViewEntity;

namespace jalrero.DDOrderPrint.IPresenter
{
    public interface IToolPresenter
    {
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView);
        void OnOpenTool();
        void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView);
    }

    public interface IDownloadOfOrderDetailPresenter
    {
        void Start();
        void DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity);
        void Stop();
        void CreateNewShop();
    }

    public interface IBatchSendItemPresenter
    {
        void Start(int cannotSendCount, IList<Bill_order> orderList);
        void SendItem(IList<Bill_order> listOrder, int logisticType);
        DataTable GetShowShipCompnay();
    }

    public interface IBatchEditPrintInfoPresenter
    {
        void Start(IList<int> orderIds);
        string Check();
        bool IsDzmd();
        string OnUpdateBill(IList<Bill_order> billOrders, bool isUnite);
        Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, out string errors);
        string LogisticsPrintedDzmd(IList<Bill_order> billOrderList, bool isUnite, bool isView);
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SaveUserConfig(string sectionGroup, string section, string configKey, string configValue);
        int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite);
        void SavePrintSet();
    }

    public interface IBatchEditSellerNotePresenter
    {
        void Start(IList<int> orderIds);
        void Update(IList<Bill_order> billOrders);
        void Stop();
    }

    public interface IBatchEditSalerInfoPresenter
    {
        void Start(IList<Bill_order> orders);
        void Save(IList<Bill_order> orders, Bill_deliveryAddress address, bool asShopDefault);
    }

    public interface IExportOrderPresenter
    {
        IList<int> ExportOrderIdList { get; set; }
        void Start(IList<int> exportOrderIdList);
        DataTable GetExportOrderTable();
    }

    public interface IManageDeleveryPresenter
    {
        void Start();
        void Refresh();
        void Delete(int id);
        void SetDefult(int id);
        void OnUpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress);
    }

    public interface IManageShortTitlePresenter
    {
        void Start();
        IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop);
        void Update(Bill_orderProduct product);
    }

    public interface IColumnShowsSetPresenter
    {
        bool Start();
        IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns);
        void Save(IList<Bill_gridColumn> billGridColumns, string gridCode);
    }

    public interface IBatchDeleteOrderListPresenter
    {
        bool Start();
        int Delete(System.DateTime time, int shopId);
    }

    public interface IBillOfLoadingPresenter
    {
        void Start(IList<Bill_order> selectedOrders);
        void Print(IList<Bill_order> selectedOrders, string printer, bool isView);
    }

    public interface IPrintSetPresenter
    {
        void Start();
        void SavePrintSet(Bill_printSet entity);
        void SaveDefaultDeliver(int deliverId);
    }
}
