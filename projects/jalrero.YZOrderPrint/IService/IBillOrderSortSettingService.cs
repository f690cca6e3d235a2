// IBillOrderSortSettingService: the service interface of BillOrderSortSettingService, written from it and its caller BillOrderSortSettingPresenter (no part holds it), as the Kuaishou tool's.
using System.Collections.Generic;
using jalrero.YZOrderPrint.DbEntity;

namespace jalrero.YZOrderPrint.IService
{
    public interface IBillOrderSortSettingService
    {
        IList<Bill_column> GetAllColumn();
        Dictionary<string, string> GetSortColumn();
        string GetSortType();
        void SaveColumns(string columns, string sortType);
    }
}
