// IBatchDeleteOrderDao: the dao that deletes orders from the tool's database (BatchDeleteOrderService); no part of this tool holds it.
// This tool's copy of the JD tool's (projects/jalrero.JdOrderPrint), in this tool's namespace.
using System.Collections.Generic;

namespace jalrero.YZOrderPrint.IDao
{
    public interface IBatchDeleteOrderDao
    {
        void Delete(IList<int> orderCodeId);
    }
}
