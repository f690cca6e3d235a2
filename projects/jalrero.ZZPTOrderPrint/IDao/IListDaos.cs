// The Daos of the export, sort-setting and history-delete services (IExportOrderDao, IBillOrderSortSettingDao, IBatchDeleteOrderListDao), written
// from those services after the Kuaishou and Mengtui tools' interfaces (no part of this tool holds them).
using System.Collections.Generic;
using System.Data;
using jalrero.ZZPTOrderPrint.DbEntity;

namespace jalrero.ZZPTOrderPrint.IDao
{
    public interface IExportOrderDao
    {
        IList<Bill_exportField> GetAllExportField();
        DataTable GetExportOrderTable(IList<int> orderIdList);
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
    }

    public interface IBillOrderSortSettingDao
    {
        IList<Bill_column> GetAllColumn();
        Bill_column GetColumnByColumnCode(string code);
    }

    public interface IBatchDeleteOrderListDao
    {
        IList<Bill_order> GetOrderList(string time, int shopid);
        void DeleteOrder(Bill_order order);
    }
}
