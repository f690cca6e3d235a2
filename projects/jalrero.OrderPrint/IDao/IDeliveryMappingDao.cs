// IDeliveryMappingDao: the dao interface of DeliveryMappingDao, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;

namespace jalrero.OrderPrint.IDao
{
    public interface IDeliveryMappingDao
    {
        IList<User_deliveryMapping> GetDeliveryMappingList();
        IList<User_deliveryMapping> GetDeliveryMappingListByDeliveryCps(string DeliveryCps);
        bool GetDeliveryIsRepeat(int Id, string DeliveryCps);
        void Delete(int id);
        User_deliveryMapping GetDeliveryMappingById(int id);
        void UpdateOrInsertDeliveryMapping(User_deliveryMapping User_deliveryMapping);
        User_deliveryMapping GetDeliveryInfoByDeliveryCps(string DeliveryCps);
        User_deliveryMapping GetDeliveryInfoByShipNameAndShipType(string DeliveryCode);
    }
}
