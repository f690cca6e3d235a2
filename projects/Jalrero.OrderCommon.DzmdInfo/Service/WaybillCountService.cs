/*
 * Passes waybill count calls straight to the injected IWaybillCountDao. It adds no validation or
 * caching, so lookups, page counts and deletion behave exactly as the DAO implements them.
 */
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IDao;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Jalrero.OrderCommon.DzmdInfo.Service
{
    public class WaybillCountService : IWaybillCountService, IServiceBase
    {
        IWaybillCountDao _dao;
        public WaybillCountService(IWaybillCountDao dao)
        {
            this._dao = dao;
        }
        public void SaveWaybillCount(Bill_waybillCount waybillCount)
        {
            _dao.SaveWaybillCount(waybillCount);
        }

        /// <summary>
        /// Looks up one record by waybill number and operation type; what comes back when nothing
        /// matches is up to the DAO.
        /// </summary>
        public Bill_waybillCount GetWaybillCount(string logisticsNo,int operationType)
        {
            return _dao.GetWaybillCount(logisticsNo, operationType);
        }
        /// <summary>
        /// The extra string only picks this overload, which returns the DAO's yes/no answer for the
        /// same waybill number and operation type instead of a record.
        /// </summary>
        public bool GetWaybillCount(string logisticsNo, int operationType, string str)
        {
            return _dao.GetWaybillCount(logisticsNo, operationType, str);
        }
        public IList<Bill_waybillCount> GetWaybillCountBySysId(int sysId, string startTime, string endTime)
        {
            return _dao.GetWaybillCountBySysId(sysId, startTime, endTime);
        }
        public IList<Bill_waybillCount> GetWaybillCountLog(int sysId, string startTime, string endTime, string logisticsNo,string orderCode,int pageNum)
        {
            return _dao.GetWaybillCountLog(sysId, startTime, endTime, logisticsNo, orderCode, pageNum);
        }
        /// <summary>
        /// Two values come back from one DAO call: logCount is set through the out parameter, and
        /// the page count is the return value, both for the same filters as GetWaybillCountLog.
        /// </summary>
        public int GetLogPageCount(int sysId, string startTime, string endTime, string logisticsNo, string orderCode, out int logCount)
        {
            return _dao.GetLogPageCount(sysId, startTime, endTime, logisticsNo, orderCode, out logCount);
        }

        /// <summary>
        /// The time string goes to the DAO unchanged; which records it removes is decided there.
        /// </summary>
        public void DeleteCount(string time)
        {
            _dao.DeleteCount(time);
        }
        public IList<Bill_waybillCount> GetWaybillCount()
        {
            return _dao.GetWaybillCount();
        }
    }
}
