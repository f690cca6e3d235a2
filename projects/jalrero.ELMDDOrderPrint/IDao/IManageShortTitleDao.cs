// IManageShortTitleDao: the interface of ManageShortTitleDao, in the forms in which this tool's ManageShortTitleService and OrderListDao call it (no part holds it).
using System.Collections.Generic;
using jalrero.ELMDDOrderPrint.DbEntity;

namespace jalrero.ELMDDOrderPrint.IDao
{
    public interface IManageShortTitleDao
    {
        int GetItemListCount(string type, string text, int shopId);
        IList<Bill_itemShortName> GetItemList(string type, string text, int shopId, int pageNum, int pageSize);
        void UpdateItemShort(int shopId);
        void Update(Bill_itemShortName itemShortName, string type);
        Bill_itemShortName GetItemShortForItemShortName(string productId);
        Bill_itemShortName GetItemShortForitemMainShortName(string productId);
    }
}
