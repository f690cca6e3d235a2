// IManageShortTitlePresenter: the interface of ManageShortTitlePresenter, written from it (no part holds it).
using System.Collections.Generic;
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.IPresenter;
using jalrero.DDDDOrderPrint.View;
using jalrero.DDDDOrderPrint.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.DDDDOrderPrint.IPresenter
{
    public interface IManageShortTitlePresenter
    {
        void Start();
        IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop);
        void DeleteOrder(int id);
        void Update(Bill_orderProduct product);
        void Update(Bill_orderProduct product, bool isDel);
        void Dispose();
        void DownloadItemList(IList<int> shopIds, string downloadType);
        IList<Bill_itemShortName> GetItemList(string downloadType, string text, int shopId, int pageNum, int pageSize);
        void UpdateItemShort(Bill_itemShortName itemShort);
        IList<Bill_itemShortName> GetItemShortByCode(string code);
        int GetItemListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount);
        ManageShortTitleView View { get; }
    }
}
