/*
 * Backed-up order data is read, counted and deleted by order time; each method hands its arguments
 * unchanged to the injected dao and returns its result, so paging, filtering and deletion all
 * happen there.
 */
using System.Data;
using jalrero.MTOrderPrint.IDao;
using jalrero.MTOrderPrint.IService;

namespace jalrero.MTOrderPrint.Service
{
    /// <summary>
    /// 订单数据备份
    /// </summary>
    public class BackUpOrderDataService : IBackUpOrderDataService, Renrafen.ToolBox.Common.IServiceBase
    {
        /// <summary>
        /// Set once by the constructor; every method calls through it.
        /// </summary>
        private IBackUpOrderDataDao _dao;

        public BackUpOrderDataService(IBackUpOrderDataDao dao)
        {
            _dao = dao;
        }

        #region 根据订单时间获取备份的数据
        /// <summary>
        /// 根据订单时间获取备份的数据
        /// </summary>
        /// <param name="outTime">订单时间</param>
        /// <param name="pageNum">页码</param>
        /// <param name="pageSize">每条数量</param>
        public DataTable GetBackUpOrderData(string outTime, int pageNum, int pageSize)
        {
            return _dao.GetBackUpOrderData(outTime,pageNum,pageSize);
        }
        #endregion

        #region 根据订单时间获取备份的数据总量
        /// <summary>
        /// 根据订单时间获取备份的数据总量
        /// </summary>
        /// <param name="outTime">订单时间</param>
        public int GetBackUpOrderDataTotalCount(string outTime)
        {
            return _dao.GetBackUpOrderDataTotalCount(outTime);
        }
        #endregion

        #region 删除备份的数据
        /// <summary>
        /// 删除备份的数据
        /// </summary>
        /// <param name="outTime">订单时间</param>
        /// <param name="pageNum">页码</param>
        /// <param name="pageSize">每条数量</param>
        public void DeleteOrders(string outTime, int pageNum, int pageSize)
        {
            // Takes the same order-time and paging arguments as GetBackUpOrderData; how they
            // select the rows to delete is decided by the dao.
            _dao.DeleteOrders(outTime, pageNum, pageSize);
        }
        #endregion
    }
}
