// The service interfaces of the tool's seller note, sort setting, order list and printer setting, written from their services and the
// presenters that call them (no part of this tool holds them).
using System.Collections.Generic;
using jalrero.XPOrderPrint.DbEntity;

namespace jalrero.XPOrderPrint.IService
{
    public interface IBatchEditSellerNoteService
    {
        event CheckProgressChanged CheckProgressChanged;
        event UpdateFinished UpdateFinished;
        IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo);
        IList<Bill_order> GetBillOrders(IList<int> orderCode);
        void Update(IList<Bill_order> billOrdersList);
        void Stop();
        bool UploadRemark(Bill_order billOrder);
    }

    public interface IBillOrderSortSettingService
    {
        IList<Bill_column> GetAllColumn();
        Dictionary<string, string> GetSortColumn();
        string GetSortType();
        void SaveColumns(string columns, string sortType);
    }

    public interface IOrderListService
    {
        IList<Bill_order> GetOrderList(int shopId, int state);
        IList<Bill_order> GetOrders(IList<int> ids);
        IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode);
        void SetSent(Bill_order order);
        void SaveOrder(Bill_order order);
    }

    public interface IPrintSetService
    {
        Bill_printSet GetPrintSet();
        void SavePrintSet(Bill_printSet entity);
        List<string> GetCurrentPrinters();
    }
}
