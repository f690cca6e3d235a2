/*
 * Passes backed-up order queries straight through to the injected DAO: a page of rows, the total
 * count and deletes, each filtered by an out-time string. The service adds no checks of its own,
 * so empty or out-of-range arguments reach the DAO exactly as the caller gave them.
 */
using System.Data;
using jalrero.SnOrderPrint.IDao;
using jalrero.SnOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.SnOrderPrint.Service
{
    public class BackUpOrderDataService : IBackUpOrderDataService, IServiceBase
    {
        private IBackUpOrderDataDao _dao;

        public BackUpOrderDataService(IBackUpOrderDataDao dao)
        {
            _dao = dao;
        }

        public DataTable GetBackUpOrderData(string outTime, int pageNum, int pageSize)
        {
            return _dao.GetBackUpOrderData(outTime,pageNum,pageSize);
        }

        public int GetBackUpOrderDataTotalCount(string outTime)
        {
            return _dao.GetBackUpOrderDataTotalCount(outTime);
        }


        /// <summary>
        /// Takes the same out-time, page number and page size arguments as the query and forwards
        /// them unchanged.
        /// </summary>
        public void DeleteOrders(string outTime, int pageNum, int pageSize)
        {
             _dao.DeleteOrders(outTime, pageNum, pageSize);
        }
    }
}
