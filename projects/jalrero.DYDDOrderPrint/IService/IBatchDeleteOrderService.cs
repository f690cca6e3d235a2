// IBatchDeleteOrderService: the service interface of BatchDeleteOrderService, written from it and BatchDeleteOrderPresenter's calls (no part holds it).
using System.Collections.Generic;

namespace jalrero.DYDDOrderPrint.IService
{
    public interface IBatchDeleteOrderService
    {
        void Delete(IList<int> orderCode);
    }
}
