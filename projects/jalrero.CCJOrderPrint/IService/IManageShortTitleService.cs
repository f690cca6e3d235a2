// IManageShortTitleService: the interface of ManageShortTitleService (part 022), written from it with its public members (no part of this tool holds it).
using System.Collections.Generic;
using jalrero.CCJOrderPrint.IService;

namespace jalrero.CCJOrderPrint.IService
{
    public interface IManageShortTitleService
    {
        IList<DbEntity.Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop);
        void DeleteOrder(int id);
        void Update(DbEntity.Bill_orderProduct product);
        void Update(DbEntity.Bill_orderProduct product, bool isDel);
    }
}
