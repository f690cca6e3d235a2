// BatchDeleteOrderService: the order deletion of the order list's 删除订单, through BatchDeleteOrderDao; no part of this tool holds it,
// as the other order tools' (parts 004, 109).
// This tool's copy of the JD tool's (projects/jalrero.JdOrderPrint), in this tool's namespace.
using System.Collections.Generic;
using jalrero.YZOrderPrint.IDao;
using jalrero.YZOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.YZOrderPrint.Service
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
