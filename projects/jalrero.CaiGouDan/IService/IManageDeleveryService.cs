// IManageDeleveryService: no part of this tool holds it; written after the FCC tool's IManageDeleveryService (projects/jalrero.SoldaFen), itself after the Amazon tool's, with this tool's namespace.
using System.Collections.Generic;
using jalrero.CaiGouDan.IDao;
using jalrero.CaiGouDan.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.CaiGouDan.IService
{
    public interface IManageDeleveryService
    {
        IList<Bill_deliveryAddress> GetBillDeliveryAddressesList();
        void Delete(int id);
        void SetDefult(int id);
        Bill_deliveryAddress GetBillDeliveryAddress(int id);
        void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress);
        IList<BeanWithImg> GetSysShop();
    }
}
