// IBackUpOrderDataService: no part of this tool holds it; written after the Meituan order tool's IBackUpOrderDataService (projects/jalrero.MTOrderPrint/IService/IBackUpOrderDataService.cs), in this tool's namespace.
// IBackUpOrderDataService: written from its implementer (BackUpOrderDataService.cs): its public members.
using System.Data;
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.IService;

namespace jalrero.AliC2MOrderPrint.IService
{
    public interface IBackUpOrderDataService
    {
        DataTable GetBackUpOrderData(string outTime, int pageNum, int pageSize);
        int GetBackUpOrderDataTotalCount(string outTime);
        void DeleteOrders(string outTime, int pageNum, int pageSize);
    }
}
