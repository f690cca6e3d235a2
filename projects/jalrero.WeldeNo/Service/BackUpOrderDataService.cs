// BackUpOrderDataService: this tool's copy of the JD tool's (projects/jalrero.JdOrderPrint/Service/BackUpOrderDataService.cs), the orders that 订单数据迁移 moves out
// (shipped and older than the cut-off), as a table in this tool's export columns (its ExportOrderDao), and their removal (no part of this tool holds it).
using System.Data;
using jalrero.WeldeNo.IDao;
using jalrero.WeldeNo.IService;

namespace jalrero.WeldeNo.Service
{
    /// <summary>
    /// 订单数据备份
    /// </summary>
    public class BackUpOrderDataService : IBackUpOrderDataService, Renrafen.ToolBox.Common.IServiceBase
    {
        private IBackUpOrderDataDao _dao;
        private IExportOrderDao _exportOrderDao;

        public BackUpOrderDataService(IBackUpOrderDataDao dao, IExportOrderDao exportOrderDao)
        {
            _dao = dao;
            _exportOrderDao = exportOrderDao;
        }

        /// <summary>
        /// 根据订单时间获取备份的数据（一页）
        /// </summary>
        public DataTable GetBackUpOrderData(string outTime, int pageNum, int pageSize)
        {
            return _exportOrderDao.GetExportOrderTable(_dao.GetBackUpOrderIds(outTime, pageNum, pageSize));
        }

        /// <summary>
        /// 根据订单时间获取备份的数据总量
        /// </summary>
        public int GetBackUpOrderDataTotalCount(string outTime)
        {
            return _dao.GetBackUpOrderDataTotalCount(outTime);
        }

        /// <summary>
        /// 删除备份的数据（一页）
        /// </summary>
        public void DeleteOrders(string outTime, int pageNum, int pageSize)
        {
            _dao.DeleteOrders(outTime, pageNum, pageSize);
        }
    }
}
