// IManageShortTitleService: written from its implementer (ManageShortTitleService.cs): its public members.
using System.Collections.Generic;
using jalrero.ELMDDOrderPrint.DbEntity;

namespace jalrero.ELMDDOrderPrint.IService
{
    public interface IManageShortTitleService
    {
        int GetItemListCount(string type, string text, int shopId);
        IList<Bill_itemShortName> GetItemList(string type, string text, int shopId, int pageNum, int pageSize);
        void UpdateItemShort(int shopId);
        void Update(Bill_itemShortName itemShortName, string type);
        Bill_itemShortName GetItemShortForItemShortName(string productId);
        Bill_itemShortName GetItemShortForitemMainShortName(string productId);
    }
}
