// IBackUpOrderDataService: written from its implementer (BackUpOrderDataService.cs): its public members.
using System.Data;
using jalrero.MTOrderPrint.IDao;
using jalrero.MTOrderPrint.IService;

namespace jalrero.MTOrderPrint.IService
{
    public interface IBackUpOrderDataService
    {
        DataTable GetBackUpOrderData(string outTime, int pageNum, int pageSize);
        int GetBackUpOrderDataTotalCount(string outTime);
        void DeleteOrders(string outTime, int pageNum, int pageSize);
    }
}
