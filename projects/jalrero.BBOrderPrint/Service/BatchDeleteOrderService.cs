// BatchDeleteOrderService.cs: this tool's copy of the Kuaishou tool's file of the same name (part 109), for the Beibei tool (no part of this tool holds it).
using System.Collections.Generic;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IService;
using jalrero.BBOrderPrint.IDao;
using Renrafen.ToolBox.Common;

namespace jalrero.BBOrderPrint.Service
{
    /// <summary>
    /// Passes the given order ids to the DAO to delete them in one call.
    /// </summary>
    public class BatchDeleteOrderService : IBatchDeleteOrderService, IServiceBase
    {
        private IBatchDeleteOrderDao _deleteOrderDao;

        public BatchDeleteOrderService(IBatchDeleteOrderDao deleteOrderDao)
        {
            _deleteOrderDao = deleteOrderDao;
        }

        /// <summary>
        /// The list is passed on as given; an empty or null list is left to the DAO.
        /// </summary>
        public void Delete(IList<int> orderCode)
        {

            _deleteOrderDao.Delete(orderCode);
        }
    }
}
