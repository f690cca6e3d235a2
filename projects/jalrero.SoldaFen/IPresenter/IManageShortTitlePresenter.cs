// IManageShortTitlePresenter: the presenter interface of ManageShortTitlePresenter, written from it and its callers (no part holds it).
using System.Collections.Generic;
using jalrero.SoldaFen.Common;
using jalrero.SoldaFen.DbEntity;
using jalrero.SoldaFen.IService;
using jalrero.SoldaFen.View;

namespace jalrero.SoldaFen.IPresenter
{
    public interface IManageShortTitlePresenter
    {
        void Start();
        IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop);
        void DeleteOrder(int id);
        void Update(Bill_orderProduct product);
        void Dispose();
        void SaveProductShortName(Bill_itemShortName itemShortName);
    }
}
