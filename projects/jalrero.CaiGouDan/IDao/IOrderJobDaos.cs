// The daos of the list's order jobs that this tool's services of the same names take; no part of this tool holds them, written after the Taobao
// tool's (part 174) with the members those services use.
using System.Collections.Generic;
using System.Data;
using jalrero.CaiGouDan.DbEntity;

namespace jalrero.CaiGouDan.IDao
{
    public interface IBatchDeleteOrderDao
    {
        void Delete(IList<int> orderIds);
    }

    public interface IBatchDeleteOrderListDao : IBatchDeleteOrderDao
    {
        IList<Bill_order> GetOrderList(string time, int shopid);
        int GetOrderListCount(string time, int shopid);
    }

    public interface IBatchEditDao
    {
        IList<Bill_order> GetBillOrders(IList<int> orderIds);
        IList<Bill_orderProduct> GetBillOrderProduct(int orderId);
        void Update(Bill_order billOrder);
    }

    public interface IBatchTradeRateDao : IBatchEditDao
    {
        IList<Bill_appraiseTemplate> GetAppraiseTemplate();
        void SaveTemplate(Bill_appraiseTemplate template);
        void DeleteTemplateById(int templateId);
    }

    public interface IBillOrderSortSettingDao
    {
        IList<Bill_column> GetAllColumn();
        Bill_column GetColumnByColumnCode(string columnCode);
    }

    public interface IColumnShowsSetDao
    {
        IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns);
        void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridCode);
        void UpdateBillColumn(Bill_column column);
    }

    public interface IExportOrderDao
    {
        IList<Bill_exportField> GetAllExportField();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable(IList<int> orderIds);
    }

    public interface IManageShortTitleDao
    {
        IList<Bill_itemShortName> GetItemList(string text);
        void Update(Bill_itemShortName item, bool isDel);
    }
}
