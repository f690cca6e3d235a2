// IManageShortTitleService: no part of this tool holds it; written after the 1688 order tool's IManageShortTitleService (projects/jalrero.IxvonexOrderPrint/IService/IManageShortTitleService.cs), in this tool's namespace.
// IManageShortTitleService: written from its implementer ManageShortTitleService (its public members).
using System.Collections.Generic;
using Renrafen.CommonUtil;
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IService;
using Renrafen.ToolBox.Common;
using jalrero.AliC2MOrderPrint.Common;

namespace jalrero.AliC2MOrderPrint.IService
{
    public interface IManageShortTitleService
    {
        IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop);
        void DeleteOrder(int id);
        void Update(Bill_orderProduct product);
        void Update(Bill_orderProduct product, bool isDel);
    }
}
