// IManageShortTitlePresenter: the presenter interface of ManageShortTitlePresenter, written from it and its callers (no part holds it).
using System.Collections.Generic;
using jalrero.YZOrderPrint.Common;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IService;
using jalrero.YZOrderPrint.View;

namespace jalrero.YZOrderPrint.IPresenter
{
    public interface IManageShortTitlePresenter
    {
        void Start();
        IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop);
        void DeleteOrder(int id);
        void Update(Bill_orderProduct product);
        void Update(Bill_orderProduct product, bool isDel);
        void Dispose();
    }
}
