// BatchDeleteOrderService: the order deletion of the order list's 删除订单, through BatchDeleteOrderDao; no part of this tool holds it,
// as the other order tools' (parts 004, 109).
using System.Collections.Generic;
using jalrero.JdOrderPrint.IDao;
using jalrero.JdOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.JdOrderPrint.Service
{
    public class BatchDeleteOrderService : IBatchDeleteOrderService, IServiceBase
    {
        private readonly IBatchDeleteOrderDao _dao;

        public BatchDeleteOrderService(IBatchDeleteOrderDao dao)
        {
            _dao = dao;
        }

        public void Delete(IList<int> orderCodeId)
        {
            _dao.Delete(orderCodeId);
        }
    }
}
