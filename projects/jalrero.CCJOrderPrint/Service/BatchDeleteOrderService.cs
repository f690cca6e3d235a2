/*
 * Deletes a batch of orders by passing the list of ids straight to the injected delete DAO, with
 * no checks or error handling of its own.
 */
using System.Collections.Generic;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.CCJOrderPrint.Service
{
    /// <summary>
    /// 批量删除订单
    /// </summary>
    public class BatchDeleteOrderService : IBatchDeleteOrderService, IServiceBase
    {
        private IBatchDeleteOrderDao _deleteOrderDao;
        public BatchDeleteOrderService(IBatchDeleteOrderDao deleteOrderDao)
        {
            _deleteOrderDao = deleteOrderDao;
        }

        #region IBatchDeleteOrderService 成员

        /// <summary>
        /// 批量删除订单
        /// </summary>
        /// <param name="orderCode">item_id集合</param>
        public void Delete(IList<int> orderCode)
        {
           // Null, empty or duplicate ids are passed through as given, and any exception from the
           // DAO reaches the caller.
           _deleteOrderDao.Delete(orderCode);
        }

        #endregion
    }
}
