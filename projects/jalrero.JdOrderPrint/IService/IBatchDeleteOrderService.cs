// IBatchDeleteOrderService: the order deletion that BatchDeleteOrderPresenter takes; no part of this tool holds it.
using System.Collections.Generic;

namespace jalrero.JdOrderPrint.IService
{
    public interface IBatchDeleteOrderService
    {
        void Delete(IList<int> orderCodeId);
    }
}
