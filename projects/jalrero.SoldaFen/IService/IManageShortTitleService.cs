// IManageShortTitleService: the service interface of ManageShortTitleService, written from it and its callers (no part holds it).
using System.Collections.Generic;
using jalrero.SoldaFen.IDao;
using jalrero.SoldaFen.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Bill_order = jalrero.SoldaFen.DbEntity.Bill_order;
using Bill_orderProduct = jalrero.SoldaFen.DbEntity.Bill_orderProduct;

namespace jalrero.SoldaFen.IService
{
    public interface IManageShortTitleService
    {
        IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop);
        void DeleteOrder(int id);
        void Update(Bill_orderProduct product);
        void SaveProductShortName(Bill_itemShortName itemShortName);
    }
}
