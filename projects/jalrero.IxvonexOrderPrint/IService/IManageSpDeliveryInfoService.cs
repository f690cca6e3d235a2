// IManageSpDeliveryInfoService: written from its implementer ManageSpDeliveryInfoService (its public members).
using System.Collections.Generic;
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IDao;
using jalrero.IxvonexOrderPrint.IService;

namespace jalrero.IxvonexOrderPrint.IService
{
    public interface IManageSpDeliveryInfoService
    {
        IList<Bill_deliveryAddress> GetDeliveryNameList(int shopid, string code);
        void DeleteDeliveryInfo(string buyerNick, int billType, int shopid);
        void Update(Bill_deliveryAddress deliveryAddress);
        bool CheckSpNameRepeat(string spName, int shopid);
    }
}
