using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;

namespace Jalrero.OrderCommon.DzmdInfo.IDao
{
    /// <summary>
    /// Log of shared label use, listed a page at a time with a caller-supplied filter.
    /// </summary>
    public interface ITempDZMDShareUseLogDao : IDaoBase
    {
        /// <summary>
        /// 获取列表数量
        /// </summary>
        int GetTempDZMDShareUseLogListCount();

        /// <summary>
        /// 获取列表
        /// </summary>
        IList<Bill_tempDZMDShareUseLog> GetTempDZMDShareUseLogList(string sqlWhere, object[] param, int pageIndex, int pageSize);

        /// <summary>
        /// 详情记录
        /// </summary>
        void InsertOrUpdate(Bill_tempDZMDShareUseLog tempDZMDShareUseLog);

        /// <summary>
        /// 删除
        /// </summary>
        void Delete(int id);

        /// <summary>
        /// 上传
        /// </summary>
        void UploadShare();
    }
}
