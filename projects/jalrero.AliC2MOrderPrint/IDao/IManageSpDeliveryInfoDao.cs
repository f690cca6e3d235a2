// IManageSpDeliveryInfoDao: no part of this tool holds it; written after the 1688 order tool's IManageSpDeliveryInfoDao (projects/jalrero.IxvonexOrderPrint/IDao/IManageSpDeliveryInfoDao.cs), in this tool's namespace.
// IManageSpDeliveryInfoDao: written from its implementer ManageSpDelivryInfoDao (its public members).
using System.Collections.Generic;
using jalrero.AliC2MOrderPrint.Common;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;

namespace jalrero.AliC2MOrderPrint.IDao
{
    public interface IManageSpDeliveryInfoDao
    {
        IList<Bill_deliveryAddress> GetDeliveryNameList(int shopid, string code);
        void DeleteDeliveryInfo(string buyerNick, int billType, int shopid);
        void Update(Bill_deliveryAddress deliveryAddress);
        bool CheckSpNameRepeat(string spName, int shopid);
    }
}
