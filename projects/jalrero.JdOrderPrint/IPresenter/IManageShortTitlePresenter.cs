// IManageShortTitlePresenter: the presenter interface of the short title dialog (简称管理) that OrderListPresenter opens, written from its calls and
// ManageShortTitleView's (the count calls take ref as the view passes it).
using System.Collections.Generic;
using jalrero.JdOrderPrint.DbEntity;

namespace jalrero.JdOrderPrint.IPresenter
{
    public interface IManageShortTitlePresenter
    {
        void Start();
        void Dispose();
        IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop);
        void Update(Bill_itemShortName product, bool isDel);
        void UpdateBySku(Bill_skuShortName product, bool isDel);
        void DownloadItemList(IList<int> shopIds, string downloadType);
        IList<Bill_itemShortName> GetItemList(string downloadType, string text, int shopId, int pageNum, int pageSize);
        IList<Bill_skuShortName> GetSkuList(string downloadType, string text, int shopId, int pageNum, int pageSize);
        int GetItemListCount(string downloadType, string text, int shopId, int pageSize, ref int orderCount);
        int GetSkuListCount(string downloadType, string text, int shopId, int pageSize, ref int orderCount);
    }
}
