// IBackUpOrderDataService: the interface of BackUpOrderDataService, written from it (no part holds it).
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.Common;
using System.Data;
using Renrafen.ToolBox.Common;

namespace jalrero.DDDDOrderPrint.IService
{
    public interface IBackUpOrderDataService
    {
        DataTable GetBackUpOrderData(string outTime, int pageNum, int pageSize);
        int GetBackUpOrderDataTotalCount(string outTime);
        void DeleteOrders(string outTime, int pageNum, int pageSize);
    }
}
