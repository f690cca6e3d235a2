// IColumnShowsSetDao: the interface of ColumnShowsSetDao, as ColumnShowsSetService calls it (no part holds it).
using jalrero.SnOrderPrint.DbEntity;

namespace jalrero.SnOrderPrint.IDao
{
    public interface IColumnShowsSetDao
    {
        void UpdateBillColumn(Bill_column column);
    }
}
