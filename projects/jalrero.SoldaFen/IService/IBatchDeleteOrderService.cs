// IBatchDeleteOrderService: the service interface of BatchDeleteOrderService, written from it and its callers (no part holds it).
using System.Collections.Generic;
using jalrero.SoldaFen.IDao;

namespace jalrero.SoldaFen.IService
{
    public interface IBatchDeleteOrderService
    {
        void Delete(IList<int> orderCode);
    }
}
