// IDeliveryMappingService: the service interface of DeliveryMappingService, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.OrderCommon.Common;
using jalrero.OrderPrint.Common;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;
using jalrero.OrderPrint.IService;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.OrderPrint.IService
{
    public interface IDeliveryMappingService
    {
        IList<User_deliveryMapping> GetDeliveryMappingList();
        void Delete(int id);
        User_deliveryMapping GetDeliveryMappingById(int id);
        void UpdateOrInsertDeliveryMapping(User_deliveryMapping User_deliveryMapping);
        User_deliveryMapping GetDeliveryInfoByDeliveryCps(string DeliveryCps);
        User_deliveryMapping GetDeliveryInfoByShipNameAndShipType(string DeliveryCode);
        IList<User_deliveryMapping> GetDeliveryMappingListByDeliveryCps(string DeliveryCps);
        bool GetDeliveryIsRepeat(int Id, string DeliveryCps);
    }
}
