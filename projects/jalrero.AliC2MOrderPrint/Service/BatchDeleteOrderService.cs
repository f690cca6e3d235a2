// BatchDeleteOrderService: no part of this tool holds it; written after the Taobao order tool's BatchDeleteOrderService (projects/jalrero.OrderPrint/Service/BatchDeleteOrderService.cs), in this tool's namespace.
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.IService;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace jalrero.AliC2MOrderPrint.Service
{
    public class BatchDeleteOrderService:IBatchDeleteOrderService, IServiceBase
    {
        private IBatchDeleteOrderDao _deleteOrderDao;
       
        public  BatchDeleteOrderService(IBatchDeleteOrderDao deleteOrderDao)
        {
            _deleteOrderDao = deleteOrderDao;
        }
        /// <summary>
        /// Deletes all given orders in one DAO call; the list holds order ids as ints.
        /// </summary>
        public void Delete(IList<int> orderCode)
        {
            _deleteOrderDao.Delete(orderCode);
        }
    }
}
