// IBackUpOrderDataService: the interface of BackUpOrderDataService, the members BackUpOrderDataPresenter calls (no part of this tool holds it).
using System.Data;

namespace jalrero.JdOrderPrint.IService
{
    public interface IBackUpOrderDataService
    {
        DataTable GetBackUpOrderData(string outTime, int pageNum, int pageSize);
        int GetBackUpOrderDataTotalCount(string outTime);
        void DeleteOrders(string outTime, int pageNum, int pageSize);
    }
}
