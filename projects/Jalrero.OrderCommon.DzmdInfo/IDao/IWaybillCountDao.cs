/*
 * Declares the data-access contract for Bill_waybillCount records. It saves one record and reads
 * records back by logistics number and operation type, by sysId and a time range, or one page at a
 * time, and it has two delete methods.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;

namespace Jalrero.OrderCommon.DzmdInfo.IDao
{
    public interface IWaybillCountDao : IDaoBase
    {
        void SaveWaybillCount(Bill_waybillCount waybillCount);
        Bill_waybillCount GetWaybillCount(string logisticsNo, int operationType);
        bool GetWaybillCount(string logisticsNo, int operationType, string str);
        IList<Bill_waybillCount> GetWaybillCountBySysId(int sysId, string startTime, string endTime);
        IList<Bill_waybillCount> GetWaybillCountLog(int sysId, string startTime, string endTime, string logisticsNo, string orderCode, int pageNum);
        void DeleteCount(string time);
        void Delete();
        IList<Bill_waybillCount> GetWaybillCount();
        /// <summary>
        /// Returns the number of pages and gives the matching row total through logCount. It uses
        /// the same filters as GetWaybillCountLog except pageNum.
        /// </summary>
        int GetLogPageCount(int sysId, string startTime, string endTime, string logisticsNo, string orderCode, out int logCount);
    }
}
