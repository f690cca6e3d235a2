using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;


namespace Jalrero.OrderCommon.DzmdInfo.IDao
{
    /// <summary>
    /// Records of orders split across several waybills, looked up by order code and print type.
    /// </summary>
    public interface ISplitRecordDao : IDaoBase
    {
        /// <summary>
        /// 根据订单号，快递单号，快递公司获取拆单记录
        /// </summary>
        /// <param name="orderCode">订单号</param>
        /// <param name="waybillCode">快递单号</param>
        /// <param name="printType">快递公司</param>
        Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType);
        
        /// <summary>
        /// 根据订单号，快递公司获取拆单记录
        /// </summary>
        /// <param name="orderCode">订单号</param>
        /// <param name="printType">快递公司</param>
        IList<Bill_SplitRecord> GetSplitRecordList(string orderCode, string printType);

        /// <summary>
        /// 查询存在则更新，不存在则添加
        /// </summary>
        /// <param name="record">实体</param>
        void InsertOrUpdate(Jalrero.OrderCommon.Common.DbEntity.Bill_SplitRecord record);


        /// <summary>
        /// Uses no waybill code, so it matches on order code and print type alone.
        /// </summary>
        Bill_SplitRecord GetSplitRecord(string orderCode, string printType);

        /// <summary>
        /// 删除表中所有数据
        /// </summary>
        void DeleteAll();
    }
}
