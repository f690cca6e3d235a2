/*
 * Thin service over the logistics-number statistics dao: every public method forwards its
 * arguments unchanged to the matching dao method and returns its result, adding no checks, caching
 * or transactions. Callers page through statistics with GetLogisticsNoCountList and
 * GetTotalPageCount, look records up by order code, keyword or logistics number, save or delete
 * them, and reset order logistics numbers after cancellation. Rules such as page size, matching
 * and what a sysId selects live in the dao.
 */
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.IDao;
using Renrafen.ToolBox.Common;
 

namespace Jalrero.OrderCommon.DzmdInfo.Service
{
    /// <summary>
    /// 物流单号统计service
    /// </summary>
    public class LogisticsNoCountService:ILogisticsNoCountService, IServiceBase
    { 
        /// <summary>
        /// The only collaborator, set once in the constructor and used by every method. A null dao
        /// is not rejected here; it fails on the first call instead.
        /// </summary>
        ILogisticsNoCountDao _logisticsNoCountDao;

        /// <summary>
        /// 物流单号统计service
        /// </summary>
        /// <param name="logisticsNoCountDao"></param>
        public LogisticsNoCountService(ILogisticsNoCountDao logisticsNoCountDao)
        {
            _logisticsNoCountDao = logisticsNoCountDao;
        } 

        /// <summary>
        /// 获取物流单统计列表
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="pageNum"></param>
        /// <returns></returns>
        public IList<Bill_LogisticsNoCounts> GetLogisticsNoCountList(int sysId, int pageNum)
        {
            return _logisticsNoCountDao.GetLogisticsNoCountList(sysId, pageNum);
        }
        /// <summary>
        /// 获取分页总数
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="orderCount"></param>
        /// <returns></returns>
        public int GetTotalPageCount(int sysId, out int orderCount)
        {
            // The page count is the return value and the record total comes back through
            // orderCount, both from one dao call.
            return _logisticsNoCountDao.GetTotalPageCount(sysId, out orderCount);
        }

        /// <summary>
        /// 根据订单号获取物流单号统计记录
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public Bill_LogisticsNoCounts GetLogisticsNoCountByOrderCode(int sysId,string orderCode)
        {
            return _logisticsNoCountDao.GetLogisticsNoCountByOrderCode(sysId, orderCode);
        }
        /// <summary>
        ///  保存物流单号统计
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="bill_LogisticsNoCount"></param>
        public void InsertOrUpdateLogisticNoCount(int sysId, Bill_LogisticsNoCounts bill_LogisticsNoCount)
        {
            _logisticsNoCountDao.InsertOrUpdateLogisticNoCount(sysId, bill_LogisticsNoCount);
        }

        /// <summary>
        /// 根据订单编号集合修改订单物流单号
        /// </summary>
        /// <param name="listOrder"></param>
        /// <returns></returns>
        public void UpdateOrderLogisticNoByCancel(IList<Bill_orders> listOrder, int sysId) {
            // Unlike the other methods, the list comes first and sysId second, and that order is
            // kept when forwarding. Nothing is returned.
            _logisticsNoCountDao.UpdateOrderLogisticNoByCancel(listOrder, sysId);
             
        }

        /// <summary>
        /// 根据物流单号查询订单列表
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="logisticNo"></param>
        /// <returns></returns>
        public IList<Bill_orders> GetOrderByLogisticNo(int sysId,string logisticNo)
        {
            return _logisticsNoCountDao.GetOrderByLogisticNo(sysId, logisticNo);
        }

        public Bill_orders GetOrderByOrderCode(int sysId, string orderCode)
        {
            return _logisticsNoCountDao.GetOrderByOrderCode(sysId,orderCode);
        }
        /// <summary>
        /// 根据关键字查询物流单号统计表
        /// </summary>
        /// <param name="keyWord"></param>
        /// <param name="sysId"></param>
        /// <param name="logisticsno"></param>
        /// <returns></returns>
        public IList<Bill_LogisticsNoCounts> GetLogisticsNoCountByOrderCodeList(string keyWord, int sysId, string logisticsno)
        {
            // keyWord and logisticsno are passed as given, so how an empty or null value affects
            // the search is decided by the dao.
            return _logisticsNoCountDao.GetLogisticsNoCountByOrderCodeList(keyWord, sysId, logisticsno);
        }

        /// <summary>
        /// orderCodes is one string handed to the dao without splitting, so its format is whatever
        /// the dao parses.
        /// </summary>
        public void Delete(int sysId, string orderCodes)
        {
            _logisticsNoCountDao.Delete(sysId,orderCodes);
        }


        /// <summary>
        /// This overload passes only sysId, so what it deletes is decided entirely by the dao.
        /// </summary>
        public void Delete(int sysId)
        {
            _logisticsNoCountDao.Delete(sysId);
        }
    }
}
