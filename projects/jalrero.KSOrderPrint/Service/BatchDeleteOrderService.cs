/*
 * Deletes a batch of orders by passing the list of order codes straight to the injected delete
 * DAO. The service adds no checks of its own, so an empty or null list reaches the DAO unchanged.
 */
using System.Collections.Generic;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.IDao;
using Renrafen.ToolBox.Common;

namespace jalrero.KSOrderPrint.Service
{
    public class BatchDeleteOrderService : IBatchDeleteOrderService, IServiceBase
    {
        private IBatchDeleteOrderDao _deleteOrderDao;

        public BatchDeleteOrderService(IBatchDeleteOrderDao deleteOrderDao)
        {
            _deleteOrderDao = deleteOrderDao;
        }

        public void Delete(IList<int> orderCode)
        {

            _deleteOrderDao.Delete(orderCode);
        }
    }
}
