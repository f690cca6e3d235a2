/*
 * Passes order backup requests straight through to the injected IBackUpOrderDataDao: how many rows
 * match an outTime, one page of those rows as a DataTable, and deletion of a page of them. The DAO
 * is the only state it holds, so callers decide the paging and the order of reading and deleting.
 */
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.Common;
using System.Data;
using Renrafen.ToolBox.Common;

namespace jalrero.DDDDOrderPrint.Service
{
    public class BackUpOrderDataService : IBackUpOrderDataService, IServiceBase
    {
        private IBackUpOrderDataDao _dao = null;

        public BackUpOrderDataService(IBackUpOrderDataDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 获取要备份的流控数据
        /// </summary>
        /// <param name="outTime"></param>
        /// <param name="pageNum"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataTable GetBackUpOrderData(string outTime, int pageNum, int pageSize)
        {
            return this._dao.GetBackUpOrderData(outTime, pageNum, pageSize);
        }


        /// <summary>
        /// 获取要备份到数据总数
        /// </summary>
        /// <param name="outTime"></param>
        /// <returns></returns>
        public int GetBackUpOrderDataTotalCount(string outTime)
        {
            return this._dao.GetBackUpOrderDataTotalCount(outTime);

        }


        /// <summary>
        /// 删除要备份的订单信息
        /// </summary>
        /// <param name="outTime"></param>
        public void DeleteOrders(string outTime, int pageNum, int pageSize)
        {
            // Hands on the same outTime, pageNum and pageSize arguments that GetBackUpOrderData
            // takes, unchanged; the DAO decides which page that means.
            this._dao.DeleteOrders(outTime, pageNum, pageSize);

        }
    }
}
