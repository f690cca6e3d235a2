/*
 * Forwards a batch delete of orders, given as a list of integer ids, straight to the injected
 * delete DAO. It adds no checks, ordering or error handling of its own.
 */
using System.Collections.Generic;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.IDao;

namespace jalrero.AmazonOrderPrint.Service
{
    public class BatchDeleteOrderService:IBatchDeleteOrderService
    {
        private IBatchDeleteOrderDao _deleteOrderDao;

        public BatchDeleteOrderService(IBatchDeleteOrderDao deleteOrderDao)
        {
            _deleteOrderDao = deleteOrderDao;
        }
		
		#region IBatchDeleteOrderService 成员

        public void Delete(IList<int> orderCode)
        {
            _deleteOrderDao.Delete(orderCode);
        }
        #endregion
	}
}
