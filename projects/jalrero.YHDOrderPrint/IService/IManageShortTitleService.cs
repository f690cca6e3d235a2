// IManageShortTitleService: the interface of ManageShortTitleService, written from ManageShortTitlePresenter (part 092), which calls it
// (no part holds it).
using System.Collections.Generic;
using jalrero.YHDOrderPrint.DbEntity;

namespace jalrero.YHDOrderPrint.IService
{
    public interface IManageShortTitleService
    {
        IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop);
        void DeleteOrder(int id);
        void Update(Bill_orderProduct product);
        void Update(Bill_orderProduct product, bool isDel);
    }
}
