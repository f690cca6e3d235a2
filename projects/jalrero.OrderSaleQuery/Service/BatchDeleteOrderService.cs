/*
 * Forwards a batch delete of orders, given by their integer codes, straight to the injected DAO.
 * It adds no validation or error handling, so any DAO exception reaches the caller.
 */
using System.Collections.Generic;
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderSaleQuery.Service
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
