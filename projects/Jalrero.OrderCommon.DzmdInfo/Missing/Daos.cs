// Data-access classes of the e-waybill module that part 140 registers (Register/DaoRegister.cs) and no part holds, written from their interfaces
// (IDao/) and callers; they work on the order-common database (CommonBaseDao), where Jalrero.OrderCommon.Common creates their tables.
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IDao;

namespace Jalrero.OrderCommon.DzmdInfo.Dao
{
    /// <summary>
    /// E-waybill use records (bill_waybillCount): one row per number fetched (operationType 1) or cancelled (2).
    /// </summary>
    public class WaybillCountDao : CommonBaseDao, IWaybillCountDao
    {
        private const int PageSize = 2000;

        public void SaveWaybillCount(Bill_waybillCount waybillCount)
        {
            var session = Session;
            if (waybillCount.Id > 0)
            {
                session.UpdateByKey(waybillCount);
            }
            else
            {
                session.Insert(waybillCount);
            }
        }

        public Bill_waybillCount GetWaybillCount(string logisticsNo, int operationType)
        {
            return Session.GetFristEntityByWhere<Bill_waybillCount>("logiscticsNo={0} and operationType={1}", logisticsNo, operationType);
        }

        public bool GetWaybillCount(string logisticsNo, int operationType, string str)
        {
            return GetWaybillCount(logisticsNo, operationType) != null;
        }

        public IList<Bill_waybillCount> GetWaybillCountBySysId(int sysId, string startTime, string endTime)
        {
            return Session.GetEntityListByWhere<Bill_waybillCount>("sysId={0} and operationTime>={1} and operationTime<={2}", sysId, startTime, endTime);
        }

        public IList<Bill_waybillCount> GetWaybillCountLog(int sysId, string startTime, string endTime, string logisticsNo, string orderCode, int pageNum)
        {
            var args = new List<object>();
            string where = LogWhere(sysId, startTime, endTime, logisticsNo, orderCode, args) + " order by operationTime desc";
            return Session.GetEntityListByWhere<Bill_waybillCount>(where, args.ToArray(), pageNum, PageSize);
        }

        public int GetLogPageCount(int sysId, string startTime, string endTime, string logisticsNo, string orderCode, out int logCount)
        {
            var args = new List<object>();
            logCount = Session.GetCount<Bill_waybillCount>(LogWhere(sysId, startTime, endTime, logisticsNo, orderCode, args), args.ToArray());
            return (logCount + PageSize - 1) / PageSize;
        }

        public void DeleteCount(string time)
        {
            Session.DeleteByWhere<Bill_waybillCount>("operationTime<{0}", time);
        }

        public void Delete()
        {
            Session.DeleteByWhere<Bill_waybillCount>();
        }

        public IList<Bill_waybillCount> GetWaybillCount()
        {
            return Session.GetAllEntity<Bill_waybillCount>();
        }

        /// <summary>
        /// The log's filters: the platform and time range, and when given a part of the number or of the order code.
        /// </summary>
        private static string LogWhere(int sysId, string startTime, string endTime, string logisticsNo, string orderCode, List<object> args)
        {
            args.Add(sysId);
            args.Add(startTime);
            args.Add(endTime);
            string where = "sysId={0} and operationTime>={1} and operationTime<={2}";
            if (!string.IsNullOrEmpty(logisticsNo))
            {
                where += " and logiscticsNo like {" + args.Count + "}";
                args.Add("%" + logisticsNo + "%");
            }
            if (!string.IsNullOrEmpty(orderCode))
            {
                where += " and orderCode like {" + args.Count + "}";
                args.Add("%" + orderCode + "%");
            }
            return where;
        }
    }

    /// <summary>
    /// Split-print records (bill_SplitRecord): which part (printIndex) of an order's parcels was printed with which courier (printType).
    /// </summary>
    public class SplitRecordDao : CommonBaseDao, ISplitRecordDao
    {
        public Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType)
        {
            return Session.GetFristEntityByWhere<Bill_SplitRecord>("orderCode={0} and waybillCode={1} and printType={2}", orderCode, waybillCode, printType);
        }

        public IList<Bill_SplitRecord> GetSplitRecordList(string orderCode, string printType)
        {
            return Session.GetEntityListByWhere<Bill_SplitRecord>("orderCode={0} and printType={1} order by printIndex", orderCode, printType);
        }

        public void InsertOrUpdate(Bill_SplitRecord record)
        {
            var session = Session;
            var exist = session.GetFristEntityByWhere<Bill_SplitRecord>("orderCode={0} and waybillCode={1} and printType={2}", record.OrderCode, record.WaybillCode, record.PrintType);
            if (exist != null)
            {
                record.Id = exist.Id;
                session.UpdateByKey(record);
            }
            else
            {
                session.Insert(record);
            }
        }

        public Bill_SplitRecord GetSplitRecord(string orderCode, string printType)
        {
            return Session.GetFristEntityByWhere<Bill_SplitRecord>("orderCode={0} and printType={1}", orderCode, printType);
        }

        public void DeleteAll()
        {
            Session.DeleteByWhere<Bill_SplitRecord>();
        }
    }
}
