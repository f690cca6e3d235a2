// BatchDeleteOrderService: the delete service of BatchDeleteOrderPresenter (no Suning part holds it), after the Vipshop tool's of the same
// name (part 083) with the member its presenter calls: the selected orders are deleted through this tool's BatchDeleteOrderDao.
using System.Collections.Generic;
using jalrero.SnOrderPrint.IDao;
using jalrero.SnOrderPrint.IService;

namespace jalrero.SnOrderPrint.Service
{
    public class BatchDeleteOrderService : IBatchDeleteOrderService
    {
        private IBatchDeleteOrderDao _deleteOrderDao;

        /// <summary>
        /// 删除订单的构造方法
        /// </summary>
        public BatchDeleteOrderService(IBatchDeleteOrderDao deleteOrderDao)
        {
            _deleteOrderDao = deleteOrderDao;
        }

        /// <summary>
        /// 删除该ID的订单
        /// </summary>
        public void Delete(IList<int> orderCode)
        {
            _deleteOrderDao.Delete(orderCode);
        }
    }
}
