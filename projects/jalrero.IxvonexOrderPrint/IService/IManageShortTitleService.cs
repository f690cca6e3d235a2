// IManageShortTitleService: written from its implementer ManageShortTitleService (its public members).
using System.Collections.Generic;
using Renrafen.CommonUtil;
using jalrero.IxvonexOrderPrint.IDao;
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IService;
using Renrafen.ToolBox.Common;
using jalrero.IxvonexOrderPrint.Common;

namespace jalrero.IxvonexOrderPrint.IService
{
    public interface IManageShortTitleService
    {
        IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop);
        void DeleteOrder(int id);
        void Update(Bill_orderProduct product);
        void Update(Bill_orderProduct product, bool isDel);
    }
}
