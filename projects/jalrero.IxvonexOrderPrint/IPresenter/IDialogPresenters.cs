// The presenter interfaces of the dialogs that this tool's order list opens (no part of this tool holds them), written from their implementers
// here and the views and presenters that call them.
using System.Collections.Generic;
using System.Data;
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.DbEntity.ViewEntity;
using Renrafen.CommonUtil;

namespace jalrero.IxvonexOrderPrint.IPresenter
{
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
        void SendItem(IList<Bill_order> listOrder);
        void StopSend();
        void UpdateBillOrder(IList<Bill_order> billOrders);
        DataTable GetShowShipCompnay();
        string GetOrderState(int state);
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

    public interface IBatchTradeRatePresenter
    {
        void Start(int cannotTradeRateCount, IList<int> orderIdList);
        void TradeRate(IList<int> orderIdList, AppraiseLevelEnum level, string content);
        void Stop();
    }
}
