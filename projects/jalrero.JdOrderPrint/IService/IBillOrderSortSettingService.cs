// IBillOrderSortSettingService and IBuyerMessageService: the service interfaces of BillOrderSortSettingService and BuyerMessageService, written from them and their presenters (no part holds them).
using System.Collections.Generic;
using jalrero.JdOrderPrint.DbEntity;

namespace jalrero.JdOrderPrint.IService
{
    public interface IBillOrderSortSettingService
    {
        IList<Bill_column> GetAllColumn();
        Dictionary<string, string> GetSortColumn();
        string GetSortType();
        void SaveColumns(string columns, string sortType);
    }

    public interface IBuyerMessageService
    {
        void SetBuyerMessage(bool showMessage);
    }
}
