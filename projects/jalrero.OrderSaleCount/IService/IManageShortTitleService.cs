// IManageShortTitleService: the interface of this tool's ManageShortTitleService (no part holds it), written from its implementer's public members (part 064-066).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;

namespace jalrero.OrderSaleCount.IService
{
    public interface IManageShortTitleService
    {
        IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop);
        void DeleteOrder(int id);
        void Update(Bill_orderProduct product, bool isDel);
        void Update(Dictionary<string, Bill_itemShortName> dicProductCode, Dictionary<string, string> dicProdcuctName);
    }
}
