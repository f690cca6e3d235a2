using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.DzmdInfo.IService
{
    /// <summary>
    /// Split records are identified by order code together with print type, and the waybill code is
    /// added when an exact match is needed.
    /// </summary>
    public interface ISplitRecordService : IServiceBase
    {
        /// <summary>
        /// 精确查找SplitRecord
        /// </summary>
        /// <param name="orderCode"></param>
        /// <param name="waybillCode"></param>
        /// <param name="printType"></param>
        /// <returns></returns>
        Bill_SplitRecord GetSplitRecord(string orderCode,string waybillCode,string printType);

        /// <summary>
        /// 获取一堆拆分记录
        /// </summary>
        /// <param name="orderCode"></param>
        /// <param name="printType"></param>
        /// <returns></returns>
        IList<Bill_SplitRecord> GetSplitRecordList(string orderCode, string printType);

        /// <summary>
        /// 插入或更新
        /// </summary>
        /// <param name="record"></param>
        void InsertOrUpdate(Bill_SplitRecord record);

        /// <summary>
        /// 模糊查找（只查出第一个）
        /// </summary>
        /// <param name="orderCode"></param>
        /// <param name="printType"></param>
        /// <returns></returns>
        Bill_SplitRecord GetSplitRecord(string orderCode, string printType);
    }
}
