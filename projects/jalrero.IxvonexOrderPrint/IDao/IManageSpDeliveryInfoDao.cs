// IManageSpDeliveryInfoDao: written from its implementer ManageSpDelivryInfoDao (its public members).
using System.Collections.Generic;
using jalrero.IxvonexOrderPrint.Common;
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IDao;

namespace jalrero.IxvonexOrderPrint.IDao
{
    public interface IManageSpDeliveryInfoDao
    {
        IList<Bill_deliveryAddress> GetDeliveryNameList(int shopid, string code);
        void DeleteDeliveryInfo(string buyerNick, int billType, int shopid);
        void Update(Bill_deliveryAddress deliveryAddress);
        bool CheckSpNameRepeat(string spName, int shopid);
    }
}
