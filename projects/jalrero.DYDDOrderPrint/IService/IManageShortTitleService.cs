// IManageShortTitleService: the service interface of ManageShortTitleService, written from it and its callers (no part holds it).
using System.Collections.Generic;
using jalrero.DYDDOrderPrint.DbEntity;

namespace jalrero.DYDDOrderPrint.IService
{
    public interface IManageShortTitleService
    {
        void Update(Bill_itemShortName itemShortName, string type);
        void DownloadItemList(IList<int> shopIds);
        object DownloadItemList(params object[] parms);
        void SaveItemShort(JALDATRO.Response.ProductDateialData melledorDetail, int shopId);
        void UpdateData(object obj);
        int GetItemListCount(string type, string text, int shopId);
        IList<Bill_itemShortName> GetItemList(string type, string text, int shopId, int pageNum, int pageSize);
        IList<Bill_itemShortName> GetItemShortByEmptyProductId();
        Bill_itemShortName GetItemShortForItemShortName(string productId);
        Bill_itemShortName GetItemShortForitemMainShortName(string productId);
    }
}
