// IBatchDeleteOrderService: the service interface of BatchDeleteOrderService, written from it and its callers (no part holds it).
using System.Collections.Generic;
using jalrero.AmazonOrderPrint.IDao;

namespace jalrero.AmazonOrderPrint.IService
{
    public interface IBatchDeleteOrderService
    {
        void Delete(IList<int> orderCode);
    }
}
