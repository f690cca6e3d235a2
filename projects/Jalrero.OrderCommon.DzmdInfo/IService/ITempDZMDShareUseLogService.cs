/*
 * Declares storage for Bill_tempDZMDShareUseLog entries: a count, a paged listing,
 * insert-or-update, delete by id, and an argument-free UploadShare call.
 */
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.DzmdInfo.IService
{
    /// <summary>
    /// 临时电子面单共享账号使用记录接口
    /// </summary>
    public interface ITempDZMDShareUseLogService : IServiceBase
    {
        /// <summary>
        /// 获取临时电子面单共享账号使用记录的条数
        /// </summary>
        /// <returns></returns>
        int GetTempDZMDShareUseLogListCount();

        /// <summary>
        /// The filter arrives as a text fragment with a separate object array of values, plus a
        /// page index and page size.
        /// </summary>
        IList<Bill_tempDZMDShareUseLog> GetTempDZMDShareUseLogList(string sqlWhere, object[] param, int pageIndex, int pageSize);

        void InsertOrUpdate(Bill_tempDZMDShareUseLog tempDZMDShareUseLog);

        void Delete(int id);

        void UploadShare();
    }
}
