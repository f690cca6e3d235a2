// IManageShortTitlePresenter: the interface of ManageShortTitlePresenter (part 092), written from it, its view and the ToolPresenter that
// opens it (no part holds it).
using System.Collections.Generic;
using jalrero.YHDOrderPrint.DbEntity;

namespace jalrero.YHDOrderPrint.IPresenter
{
    public interface IManageShortTitlePresenter
    {
        void Start();
        IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop);
        void Update(Bill_orderProduct product);
        void Update(Bill_orderProduct product, bool isDel);
        void Dispose();
    }
}
