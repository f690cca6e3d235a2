// The Daos of the column, short-title and delivery-address services (IColumnShowsSetDao, IManageShortTitleDao, IDownloadDeleveryByShopDao),
// written from their callers ColumnShowsSetService, ManageShortTitleService and DownloadDeleveryByShopService; no part of this tool holds
// them or an implementer.
using System.Collections.Generic;
using jalrero.ZZPTOrderPrint.DbEntity;

namespace jalrero.ZZPTOrderPrint.IDao
{
    public interface IColumnShowsSetDao
    {
        IList<Bill_grid> GetBillGrids();
        IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns);
        void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode);
        void UpdateBillColumn(Bill_column column);
    }

    public interface IManageShortTitleDao
    {
        IList<Bill_order> GetOrder();
        IList<Bill_orderProduct> GetBillOrderProducts(int id, string code);
        void DeleteOrder(int id);
        void Update(Bill_orderProduct product);
    }

    public interface IDownloadDeleveryByShopDao
    {
    }
}
