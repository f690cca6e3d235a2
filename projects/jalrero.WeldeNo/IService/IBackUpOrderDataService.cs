// IBackUpOrderDataService: this tool's copy of the JD tool's (projects/jalrero.JdOrderPrint/IService/IBackUpOrderDataService.cs), the members BackUpOrderDataPresenter calls (no part of this tool holds it).
using System.Data;

namespace jalrero.WeldeNo.IService
{
    public interface IBackUpOrderDataService
    {
        DataTable GetBackUpOrderData(string outTime, int pageNum, int pageSize);
        int GetBackUpOrderDataTotalCount(string outTime);
        void DeleteOrders(string outTime, int pageNum, int pageSize);
    }
}
