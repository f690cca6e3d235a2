// IBackUpOrderDataDao: this tool's copy of the JD tool's (projects/jalrero.JdOrderPrint/IDao/IBackUpOrderDataDao.cs), the members BackUpOrderDataService calls (no part of this tool holds it).
using System.Collections.Generic;

namespace jalrero.WeldeNo.IDao
{
    public interface IBackUpOrderDataDao
    {
        int GetBackUpOrderDataTotalCount(string outTime);
        IList<int> GetBackUpOrderIds(string outTime, int pageNum, int pageSize);
        void DeleteOrders(string outTime, int pageNum, int pageSize);
    }
}
