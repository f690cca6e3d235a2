// IManageShortTitlePresenter: the presenter interface of ManageShortTitlePresenter, written from it and its callers (no part holds it).
using System.Collections.Generic;
using jalrero.BBOrderPrint.Common;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IService;
using jalrero.BBOrderPrint.View;

namespace jalrero.BBOrderPrint.IPresenter
{
    public interface IManageShortTitlePresenter
    {
        IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop);
        void Update(Bill_orderProduct product);
        void Update(Bill_orderProduct product, bool isDel);
        void Dispose();
        void Start();
    }
}
