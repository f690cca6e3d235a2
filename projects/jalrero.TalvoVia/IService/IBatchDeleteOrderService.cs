// IBatchDeleteOrderService: the service interface of BatchDeleteOrderService, written from it and its callers (no part holds it).
using System.Collections.Generic;
using jalrero.TalvoVia.IDao;

namespace jalrero.TalvoVia.IService
{
    public interface IBatchDeleteOrderService
    {
        void Delete(IList<int> orderCode);
    }
}
