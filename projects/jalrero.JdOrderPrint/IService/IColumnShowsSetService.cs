// IColumnShowsSetService: the grid column settings service that OrderListPresenter takes (it saves a column's width or order);
// no part of this tool holds it or its implementer.
using jalrero.JdOrderPrint.DbEntity;

namespace jalrero.JdOrderPrint.IService
{
    public interface IColumnShowsSetService
    {
        void UpdateBillColumn(Bill_column column);
    }
}
