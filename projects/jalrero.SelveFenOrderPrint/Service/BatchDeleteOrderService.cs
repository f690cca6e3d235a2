/*
 * Deletes a batch of orders by passing the list of order IDs straight to the injected delete
 * data-access object. The service adds no checks of its own, so an empty, null or duplicate list
 * reaches the data layer unchanged.
 */
using System.Collections.Generic;

using jalrero.SelveFenOrderPrint.Common;
using jalrero.SelveFenOrderPrint.IDao;
using jalrero.SelveFenOrderPrint.IService;


namespace jalrero.SelveFenOrderPrint.Service
{
    /// <summary>
    /// 订单管理服务接口
    /// </summary>
    public class BatchDeleteOrderService : IBatchDeleteOrderService
    {
        /// <summary>
        /// 订单管理数据接口
        /// </summary>
        IBatchDeleteOrderDao _deleteOrderDao;

        /// <summary>
        /// 初始化订单管理服务接口
        /// </summary>
        /// <param name="deleteOrderDao"></param>
        public BatchDeleteOrderService(IBatchDeleteOrderDao deleteOrderDao)
        {
            _deleteOrderDao = deleteOrderDao;
        }

        /// <summary>
        /// 批量删除订单
        /// </summary>
        /// <param name="orderCode">需删除订单的ID</param>
        public void Delete(IList<int> orderCode)
        {
            _deleteOrderDao.Delete(orderCode);
        }
    }
}
