/*
 * Service layer for User_deliveryMapping records. Every method forwards its arguments unchanged to
 * the injected IDeliveryMappingDao and returns the DAO's result. It adds no validation, caching or
 * state of its own, so the behaviour on missing ids, null codes or duplicates is whatever the DAO
 * does.
 */
using System.Collections.Generic;
using jalrero.OrderPrint.Common;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;
using jalrero.OrderPrint.IService;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;
using jalrero.OrderCommon.Common;
namespace jalrero.OrderPrint.Service
{
    public class DeliveryMappingService : IDeliveryMappingService, IServiceBase
    {
       private IDeliveryMappingDao _deliveryMappingDao;
       public DeliveryMappingService(IDeliveryMappingDao deliveryMappingDao)
        {
            _deliveryMappingDao = deliveryMappingDao;
        }

       public IList<User_deliveryMapping> GetDeliveryMappingList()
       {
           return _deliveryMappingDao.GetDeliveryMappingList();
       }

       public void Delete(int id)
       {
           _deliveryMappingDao.Delete(id);
       }
       public User_deliveryMapping GetDeliveryMappingById(int id)
       {
          return  _deliveryMappingDao.GetDeliveryMappingById(id);
       }

       /// <summary>
       /// Whether the record is inserted or updated is decided by the DAO, not here.
       /// </summary>
       public void UpdateOrInsertDeliveryMapping(User_deliveryMapping User_deliveryMapping)
       {
           _deliveryMappingDao.UpdateOrInsertDeliveryMapping(User_deliveryMapping);
       }


       public User_deliveryMapping GetDeliveryInfoByDeliveryCps(string DeliveryCps)
       {
           return _deliveryMappingDao.GetDeliveryInfoByDeliveryCps(DeliveryCps);
       }

       /// <summary>
       /// Only the single DeliveryCode string is passed to the DAO, whatever the method name
       /// suggests.
       /// </summary>
       public User_deliveryMapping GetDeliveryInfoByShipNameAndShipType(string DeliveryCode)
       {
           return _deliveryMappingDao.GetDeliveryInfoByShipNameAndShipType(DeliveryCode);
       }



       public IList<User_deliveryMapping> GetDeliveryMappingListByDeliveryCps(string DeliveryCps)
       {
           return _deliveryMappingDao.GetDeliveryMappingListByDeliveryCps(DeliveryCps);
       }

       /// <summary>
       /// Returns the DAO's bool for the Id and DeliveryCps pair as is;
       /// UpdateOrInsertDeliveryMapping does not call it.
       /// </summary>
       public bool GetDeliveryIsRepeat(int Id, string DeliveryCps)
       {
           return _deliveryMappingDao.GetDeliveryIsRepeat(Id, DeliveryCps);
       }

      


       }
}
