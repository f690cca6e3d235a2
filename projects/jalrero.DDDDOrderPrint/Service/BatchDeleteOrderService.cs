// BatchDeleteOrderService: the delete of chosen orders (导出并删除), this tool's copy of the Taobao order tool's (136_jalreroOrderPrintService), as the Mengtui tool's; no part of this tool holds it.
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.IService;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace jalrero.DDDDOrderPrint.Service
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
