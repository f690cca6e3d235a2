/*
 * Pass-through service that hands a list of order codes to the injected batch-delete DAO; it adds
 * no checks, so empty or duplicate codes reach the DAO unchanged.
 */
using jalrero.OrderPrint.IDao;
using jalrero.OrderPrint.IService;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace jalrero.OrderPrint.Service
{
    public class BatchDeleteOrderService:IBatchDeleteOrderService, IServiceBase
    {
        private IBatchDeleteOrderDao _deleteOrderDao;
       
        public  BatchDeleteOrderService(IBatchDeleteOrderDao deleteOrderDao)
        {
            _deleteOrderDao = deleteOrderDao;
        }
        public void Delete(IList<int> orderCode)
        {
            _deleteOrderDao.Delete(orderCode);
        }
    }
}
