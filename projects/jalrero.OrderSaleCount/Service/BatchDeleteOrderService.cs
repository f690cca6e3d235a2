/*
 * Passes the list of order codes straight to the injected delete-order data-access object in one
 * call, adding no checks or changes of its own.
 */
using System.Collections.Generic;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;

namespace jalrero.OrderSaleCount.Service
{
    public class BatchDeleteOrderService: IBatchDeleteOrderService
    {
        private IBatchDeleteOrderDao _deleteOrderDao;
        
        public BatchDeleteOrderService(IBatchDeleteOrderDao deleteOrderDao)
        {
            _deleteOrderDao = deleteOrderDao;
        }

        /// <summary>
        /// The whole list goes to the data layer unchanged, with no null or empty check here.
        /// </summary>
        public void Delete(IList<int> orderCode)
        {
            _deleteOrderDao.Delete(orderCode);
        }
    }
}
