// IManageDeleveryService: written from its implementer ManageDeleveryService (its public members).
using System.Collections.Generic;
using Renrafen.CommonUtil;
using jalrero.IxvonexOrderPrint.IDao;
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IService;
using Renrafen.ToolBox.Common;
using jalrero.IxvonexOrderPrint.Common;

namespace jalrero.IxvonexOrderPrint.IService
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
