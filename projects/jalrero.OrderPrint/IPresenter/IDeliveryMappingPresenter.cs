// IDeliveryMappingPresenter: the presenter interface of DeliveryMappingPresenter, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.View;

namespace jalrero.OrderPrint.IPresenter
{
    public interface IDeliveryMappingPresenter
    {
        void Start();
        void Refresh();
        void Delete(int id);
        IList<User_deliveryMapping> GetDeliveryMappingList();
        User_deliveryMapping GetDeliveryMappingById(int id);
        User_deliveryMapping GetDeliveryInfoByDeliveryCps(string DeliveryCps);
        void UpdateOrInsertDeliveryMapping(User_deliveryMapping User_deliveryMapping);
        User_deliveryMapping GetDeliveryInfoByShipNameAndShipType(string DeliveryCode);
        IList<User_deliveryMapping> GetDelaiveryMappingListByDeliveryCps(string DeliveryCps);
        bool GetDeliveryIsRepeat(int Id, string DeliveryCps);
    }
}
