// IBatchDeleteOrderDao: the dao that deletes orders from the tool's database (BatchDeleteOrderService); no part of this tool holds it.
using System.Collections.Generic;

namespace jalrero.JdOrderPrint.IDao
{
    public interface IBatchDeleteOrderDao
    {
        void Delete(IList<int> orderCodeId);
    }
}
