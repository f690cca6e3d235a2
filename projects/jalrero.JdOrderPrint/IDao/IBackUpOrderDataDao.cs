// IBackUpOrderDataDao: the interface of BackUpOrderDataDao, the members BackUpOrderDataService calls (no part of this tool holds it).
using System.Collections.Generic;

namespace jalrero.JdOrderPrint.IDao
{
    public interface IBackUpOrderDataDao
    {
        int GetBackUpOrderDataTotalCount(string outTime);
        IList<int> GetBackUpOrderIds(string outTime, int pageNum, int pageSize);
        void DeleteOrders(string outTime, int pageNum, int pageSize);
    }
}
