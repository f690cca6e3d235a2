// IManageDeleveryService: no part of this tool holds it; written after the 1688 order tool's IManageDeleveryService (projects/jalrero.IxvonexOrderPrint/IService/IManageDeleveryService.cs), in this tool's namespace.
// IManageDeleveryService: written from its implementer ManageDeleveryService (its public members).
using System.Collections.Generic;
using Renrafen.CommonUtil;
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IService;
using Renrafen.ToolBox.Common;
using jalrero.AliC2MOrderPrint.Common;

namespace jalrero.AliC2MOrderPrint.IService
{
    public interface IManageDeleveryService
    {
        IList<Bill_deliveryAddress> GetBillDeliveryAddressesList();
        void Delete(int id);
        void SetDefult(int id);
        Bill_deliveryAddress GetBillDeliveryAddress(int id);
        void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress);
        IList<BeanWithImg> GetSysShop();
        Bill_deliveryAddress GetDeliveryInfoByShopId(int shopId);
    }
}
