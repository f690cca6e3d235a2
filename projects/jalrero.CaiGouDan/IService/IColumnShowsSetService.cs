// IColumnShowsSetService: the list columns service that OrderListPresenter takes; no part of this tool holds it or an implementer, written from its call (the Taobao tool's copy, part 136, has the same member).
using jalrero.CaiGouDan.DbEntity;

namespace jalrero.CaiGouDan.IService
{
    public interface IColumnShowsSetService
    {
        void UpdateBillColumn(Bill_column column);
    }
}
