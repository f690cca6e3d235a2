// BatchDeleteOrderService: no part of this tool holds it; written after the Amazon tool's BatchDeleteOrderService (part 004), the tool its files follow.
using System.Collections.Generic;
using jalrero.TalvoVia.IService;
using jalrero.TalvoVia.IDao;

namespace jalrero.TalvoVia.Service
{
    /// <summary>
    /// Passes order deletion straight through to the DAO.
    /// </summary>
    public class BatchDeleteOrderService:IBatchDeleteOrderService
    {
        private IBatchDeleteOrderDao _deleteOrderDao;

        public BatchDeleteOrderService(IBatchDeleteOrderDao deleteOrderDao)
        {
            _deleteOrderDao = deleteOrderDao;
        }
		
		#region IBatchDeleteOrderService 成员

        /// <summary>
        /// The parameter holds the order ids handed to the DAO.
        /// </summary>
        public void Delete(IList<int> orderCode)
        {
            _deleteOrderDao.Delete(orderCode);
        }
        #endregion
	}
}
