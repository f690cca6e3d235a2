// IManageShortTitlePresenter: the presenter interface of ManageShortTitlePresenter, written from it and its callers (OrderListPresenter, ManageShortTitleView) (no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.DOUYINOrderPrint.DbEntity;

namespace jalrero.DOUYINOrderPrint.IPresenter
{
    public interface IManageShortTitlePresenter
    {
        void Start(bool isDownLoad);
        void Dispose();
        IList<Bill_itemShortName> GetItemShortByEmptyProductId();
        void Update(Bill_itemShortName itemShortName, string type);
        int GetItemListCount(string type, string text, int shopId);
        IList<Bill_itemShortName> GetItemList(string type, string text, int shopId, int pageNum, int pageSize);
        void UpdateItemShort(int shopId);
        Bill_itemShortName GetItemShortForItemShortName(string productId);
        Bill_itemShortName GetItemShortForitemMainShortName(string productId);
    }
}
