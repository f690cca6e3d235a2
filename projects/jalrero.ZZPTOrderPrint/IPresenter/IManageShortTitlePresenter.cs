// IManageShortTitlePresenter: the presenter interface of ManageShortTitlePresenter (part 162), written from it and its view (no part of this
// tool holds it).
using System.Collections.Generic;
using jalrero.ZZPTOrderPrint.DbEntity;

namespace jalrero.ZZPTOrderPrint.IPresenter
{
    public interface IManageShortTitlePresenter
    {
        void Start();
        IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop);
        void DeleteOrder(int id);
        void Update(Bill_orderProduct product);
        bool SaveProductShortName(Bill_itemShortName orderProductShrtName);
        void Dispose();
    }
}
