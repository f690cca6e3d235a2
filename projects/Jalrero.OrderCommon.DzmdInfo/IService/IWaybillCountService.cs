using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.DzmdInfo.IService
{
    public interface IWaybillCountService : IServiceBase
    {

        /// <summary>
        /// 保存发单/补打运单次数
        /// </summary>
        /// <param name="waybillCount"></param>
        void SaveWaybillCount(Bill_waybillCount waybillCount);
        /// <summary>
        /// 插入发单/补打运单次数
        /// </summary>
        /// <param name="logisticsNo"></param>
        /// <param name="operationType"></param>
        /// <param name="str"></param>
        /// <returns>TRUE：次数不超标反之</returns>
        bool GetWaybillCount(string logisticsNo, int operationType, string str);

        /// <summary>
        /// 获取WaybillCount数据
        /// </summary>
        /// <param name="logisticsNo"></param>
        /// <param name="operationType"></param>
        /// <returns></returns>
        Bill_waybillCount GetWaybillCount(string logisticsNo, int operationType);

        /// <summary>
        /// 获取发单次数统计
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        IList<Bill_waybillCount> GetWaybillCountBySysId(int sysId, string startTime,string endTime);
        /// <summary>
        /// 获取发单次数日志
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        IList<Bill_waybillCount> GetWaybillCountLog(int sysId, string startTime, string endTime,string logisticsNo,string orderCode,int pageNum);

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="time"></param>
        void DeleteCount(string time);

        IList<Bill_waybillCount> GetWaybillCount();

        /// <summary>
        /// Reports the total log rows through logCount and returns the page count, using the same
        /// filters as GetWaybillCountLog.
        /// </summary>
        int GetLogPageCount(int sysId, string startTime, string endTime, string logisticsNo, string orderCode, out int logCount); 
    }
}
