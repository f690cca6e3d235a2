// IManageShortTitleService: the service interface of ManageShortTitleService, written from it and its callers (no part holds it).
using System.Collections.Generic;
using jalrero.TalvoVia.IDao;
using jalrero.TalvoVia.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Bill_order = jalrero.TalvoVia.DbEntity.Bill_order;
using Bill_orderProduct = jalrero.TalvoVia.DbEntity.Bill_orderProduct;

namespace jalrero.TalvoVia.IService
{
    public interface IManageShortTitleService
    {
        IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop);
        void DeleteOrder(int id);
        void Update(Bill_orderProduct product);
        void Update(Bill_orderProduct product, bool isDel);
    }
}
