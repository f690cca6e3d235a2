// IManageSpDeliveryInfoService: no part of this tool holds it; written after the 1688 order tool's IManageSpDeliveryInfoService (projects/jalrero.IxvonexOrderPrint/IService/IManageSpDeliveryInfoService.cs), in this tool's namespace.
// IManageSpDeliveryInfoService: written from its implementer ManageSpDeliveryInfoService (its public members).
using System.Collections.Generic;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.IService;

namespace jalrero.AliC2MOrderPrint.IService
{
    public interface IManageSpDeliveryInfoService
    {
        IList<Bill_deliveryAddress> GetDeliveryNameList(int shopid, string code);
        void DeleteDeliveryInfo(string buyerNick, int billType, int shopid);
        void Update(Bill_deliveryAddress deliveryAddress);
        bool CheckSpNameRepeat(string spName, int shopid);
    }
}
