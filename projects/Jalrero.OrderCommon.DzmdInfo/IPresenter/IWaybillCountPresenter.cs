/*
 * Declares the presenter side of waybill count records. Calls are keyed by sysId and bounded by
 * start and end time strings, with a paged log query and deletion by a time string.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;

namespace Jalrero.OrderCommon.DzmdInfo.IPresenter
{
    public interface IWaybillCountPresenter : IPresenterBase
    {
        void Start(int sysId);
        IList<Bill_waybillCount> GetWaybillCountBySysId(int sysId, string startTime, string endTime);

        IList<Bill_waybillCount> GetWaybillCountLog(int sysId, string startTime, string endTime, string logisticsNo, string orderCode, int pageNum);

        /// <summary>
        /// Takes the log filters without pageNum, returns a page count and passes the total log
        /// count out through logCount.
        /// </summary>
        int GetLogPageCount(int sysId, string startTime, string endTime, string logisticsNo, string orderCode, out int logCount);
        void DeleteCount(string time);
        IList<Bill_waybillCount> GetWaybillCount();
    }
}
