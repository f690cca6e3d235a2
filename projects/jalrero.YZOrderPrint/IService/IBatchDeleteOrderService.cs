// IBatchDeleteOrderService: the order deletion that BatchDeleteOrderPresenter takes; no part of this tool holds it.
// This tool's copy of the JD tool's (projects/jalrero.JdOrderPrint), in this tool's namespace.
using System.Collections.Generic;

namespace jalrero.YZOrderPrint.IService
{
    public interface IBatchDeleteOrderService
    {
        void Delete(IList<int> orderCodeId);
    }
}
