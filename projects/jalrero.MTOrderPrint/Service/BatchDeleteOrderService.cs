// BatchDeleteOrderService: this tool's copy of the Taobao order tool's (136_jalreroOrderPrintService); no part of this tool holds it.
using jalrero.MTOrderPrint.IDao;
using jalrero.MTOrderPrint.IService;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace jalrero.MTOrderPrint.Service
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
