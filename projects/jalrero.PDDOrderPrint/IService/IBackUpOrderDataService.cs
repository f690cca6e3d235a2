// IBackUpOrderDataService: copied from the PDD-factory (DDDD) tool's; there: the interface of BackUpOrderDataService, written from it (no part holds it).
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.IDao;
using jalrero.PDDOrderPrint.Common;
using System.Data;
using Renrafen.ToolBox.Common;

namespace jalrero.PDDOrderPrint.IService
{
    public interface IBackUpOrderDataService
    {
        DataTable GetBackUpOrderData(string outTime, int pageNum, int pageSize);
        int GetBackUpOrderDataTotalCount(string outTime);
        void DeleteOrders(string outTime, int pageNum, int pageSize);
    }
}
